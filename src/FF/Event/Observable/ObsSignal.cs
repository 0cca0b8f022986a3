/*
 * Holds no value: each Trigger call passes the signal and its argument, default(T) when omitted,
 * straight to OnTrigger subscribers, and Dispose marks the signal and releases that event.
 */
using System;

namespace FF.Event.Observable
{
    /// <summary>
    /// 可观察的信号：不保存值，Trigger 时通知 OnTrigger
    /// </summary>
    public class ObsSignal<T> : IDisposable
    {
        private readonly Event<ObsSignal<T>, T> mOnTrigger = new Event<ObsSignal<T>, T>();
        private bool mDisposed;

        public Event<ObsSignal<T>, T> OnTrigger
        {
            get { return mOnTrigger; }
        }

        public bool Disposed
        {
            get { return mDisposed; }
        }

        public void Trigger(T arg = default(T))
        {
            mOnTrigger.Trigger(this, arg);
        }

        public void Dispose()
        {
            mDisposed = true;
            mOnTrigger.Dispose();
        }
    }
}
