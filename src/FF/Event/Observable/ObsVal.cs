/*
 * Holds a single value and raises OnChanged with the old and new value after it changes. Equal
 * assignments through Value are ignored, while SetValue with force and Notify raise the event
 * regardless. Bindings added with AddBinding are kept in a lazily created list; each is told to
 * Bind when added and to Unbind when removed or on Dispose.
 */
using System;
using System.Collections.Generic;

namespace FF.Event.Observable
{
    /// <summary>
    /// 可观察的值：值改变时触发 OnChanged
    /// </summary>
    public class ObsVal<T> : IOV<T>, IDisposable
    {
        private T mValue;
        private readonly Event<ObsVal<T>, T, T> mOnChanged = new Event<ObsVal<T>, T, T>();
        private List<ObsValBinding<T>> mBindings;
        private bool mDisposed;

        public ObsVal()
        {
        }

        public ObsVal(T defValue)
        {
            mValue = defValue;
        }

        /// <summary>
        /// 当前值；设置为不同的值时触发 OnChanged
        /// </summary>
        public T Value
        {
            get { return mValue; }
            set
            {
                // Uses the default comparer, so for reference types an overridden Equals decides:
                // setting 5 over 5 does nothing, and setting 7 over 5 raises (this, 5, 7).
                if (EqualityComparer<T>.Default.Equals(mValue, value))
                {
                    return;
                }
                T old = mValue;
                mValue = value;
                mOnChanged.Trigger(this, old, value);
            }
        }

        /// <summary>
        /// 值改变的事件（参数：本对象、旧值、新值）
        /// </summary>
        public Event<ObsVal<T>, T, T> OnChanged
        {
            get { return mOnChanged; }
        }

        public bool Disposed
        {
            get { return mDisposed; }
        }

        /// <summary>
        /// 设置值；force 为 true 时即使值相同也触发 OnChanged
        /// </summary>
        public void SetValue(T value, bool force = false)
        {
            if (force)
            {
                T old = mValue;
                mValue = value;
                mOnChanged.Trigger(this, old, value);
            }
            else
            {
                Value = value;
            }
        }

        /// <summary>
        /// 不论值是否改变都触发一次 OnChanged
        /// </summary>
        public void Notify()
        {
            // Old and new are both the current value, so handlers that compare them see no
            // difference.
            mOnChanged.Trigger(this, mValue, mValue);
        }

        /// <summary>
        /// 加入一个双向绑定：由绑定自己订阅 OnChanged
        /// </summary>
        public void AddBinding(ObsValBinding<T> binding)
        {
            if (mBindings == null)
            {
                mBindings = new List<ObsValBinding<T>>();
            }
            // The binding is recorded before Bind runs, so it is already in the list when it
            // subscribes.
            mBindings.Add(binding);
            binding.Bind(this);
        }

        public void RemoveBinding(ObsValBinding<T> binding)
        {
            // Unbind runs only for a binding that was actually registered; an unknown one is
            // ignored.
            if (mBindings != null && mBindings.Remove(binding))
            {
                binding.Unbind();
            }
        }

        public static implicit operator T(ObsVal<T> obs)
        {
            // A null ObsVal converts to default(T) instead of throwing.
            return obs == null ? default(T) : obs.mValue;
        }

        public override string ToString()
        {
            return mValue == null ? string.Empty : mValue.ToString();
        }

        public void Dispose()
        {
            if (mDisposed)
            {
                return;
            }
            mDisposed = true;
            if (mBindings != null)
            {
                // Iterates a copy, so an Unbind that calls back into RemoveBinding cannot disturb
                // the loop.
                foreach (ObsValBinding<T> b in mBindings.ToArray())
                {
                    b.Unbind();
                }
                mBindings = null;
            }
            mOnChanged.Dispose();
        }
    }

    /// <summary>
    /// 可观察值的接口
    /// </summary>
    public interface IOV<T>
    {
        T Value { get; set; }

        Event<ObsVal<T>, T, T> OnChanged { get; }
    }

    /// <summary>
    /// ObsVal 与其他对象（控件等）之间的绑定
    /// </summary>
    public interface ObsValBinding<T>
    {
        void Bind(ObsVal<T> val);

        void Unbind();
    }
}
