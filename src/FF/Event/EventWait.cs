/*
 * Lets a job wait for the next matching trigger of an event, with one class per event arity. Each
 * is a Yieldable whose Finished turns true once Fire accepts a trigger or Cancel is called. Ref is
 * the filter handle of the handler registration behind the wait and must be set before Fire or
 * Cancel run, since both call Ref.Remove. Fire runs the source-only filters and then, in classes
 * that have them, the full-argument filters, stopping at the first false. Only when all pass does
 * it mark the wait fired and unregister the handler, so a rejected trigger leaves the wait pending
 * for the next one.
 */
using System;
using System.Collections.Generic;
using FF.Worker;

namespace FF.Event
{
    /// <summary>
    /// 等待无参数事件下一次触发的 Yieldable
    /// </summary>
    public class EventWait : Yieldable, Cancelable
    {
        /// <summary>
        /// Conditions tested by Fire in the order added; every one must return true for the trigger
        /// to count.
        /// </summary>
        private readonly List<Func<bool>> mFilters = new List<Func<bool>>();
        /// <summary>
        /// Volatile, so a read of Finished from another thread sees a write made by Fire or Cancel.
        /// </summary>
        private volatile bool mFired;
        private volatile bool mCanceled;

        internal EventFilter Ref { get; set; }

        internal void Fire()
        {
            // Stops at the first false: later filters are not called and neither flag changes, so
            // the handler stays registered for the next trigger.
            foreach (Func<bool> f in mFilters)
            {
                if (!f())
                {
                    return;
                }
            }
            // If Fire runs again for the same wait, for example from a dispatch snapshot taken
            // before the removal, it only repeats this and the removal, and the removal does
            // nothing the second time.
            mFired = true;
            Ref.Remove();
        }

        /// <summary>
        /// 只等满足条件的触发
        /// </summary>
        public EventWait Filter(Func<bool> filter)
        {
            mFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 设置过滤条件：w =&gt; w.Filter(...)
        /// </summary>
        public EventWait Filter(Action<EventWait> config)
        {
            // Runs the configuration at once on this instance, so filters set inside it apply from
            // the next Fire on.
            config(this);
            return this;
        }

        public bool Finished
        {
            // True after either outcome; Canceled tells which, though it also turns true if Cancel
            // follows a fire.
            get { return mFired || mCanceled; }
        }

        public bool FinishJob
        {
            // Always false here, in every wait class.
            get { return false; }
        }

        public bool Canceled
        {
            get { return mCanceled; }
        }

        public void Cancel()
        {
            // The flag is set before the removal, so if Ref is still null the wait already reads
            // as canceled when Ref.Remove throws.
            mCanceled = true;
            Ref.Remove();
        }

        public void OnYield(Job job, FF.Worker.Worker worker)
        {
        }

        public void OnFrame(Job job, FF.Worker.Worker worker)
        {
        }
    }

    /// <summary>
    /// 等待事件下一次触发的 Yieldable（1 个参数）
    /// </summary>
    public class EventWait<TSource> : Yieldable, Cancelable
    {
        /// <summary>
        /// Each predicate sees only the event source.
        /// </summary>
        private readonly List<Func<TSource, bool>> mFilters = new List<Func<TSource, bool>>();
        private volatile bool mFired;
        private volatile bool mCanceled;

        internal EventFilter<TSource> Ref { get; set; }

        /// <summary>
        /// With Filter(s =&gt; s == a), a trigger from b returns early and the wait stays pending;
        /// a later trigger from a finishes it.
        /// </summary>
        internal void Fire(TSource source)
        {
            foreach (Func<TSource, bool> f in mFilters)
            {
                if (!f(source))
                {
                    return;
                }
            }
            mFired = true;
            Ref.Remove();
        }

        /// <summary>
        /// 只等事件源满足条件的触发
        /// </summary>
        public EventWait<TSource> Filter(Func<TSource, bool> filter)
        {
            mFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 设置过滤条件：w =&gt; w.Filter(...)
        /// </summary>
        public EventWait<TSource> Filter(Action<EventWait<TSource>> config)
        {
            // config gets this typed wait, so filters added inside it use the same lists as direct
            // calls.
            config(this);
            return this;
        }

        public bool Finished
        {
            get { return mFired || mCanceled; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public bool Canceled
        {
            get { return mCanceled; }
        }

        public void Cancel()
        {
            mCanceled = true;
            // A Cancel after a fire still sets Canceled, and the repeated removal through Ref is
            // harmless.
            Ref.Remove();
        }

        public void OnYield(Job job, FF.Worker.Worker worker)
        {
        }

        /// <summary>
        /// Empty: Fire and Cancel set the flags directly, so nothing runs per frame.
        /// </summary>
        public void OnFrame(Job job, FF.Worker.Worker worker)
        {
        }
    }

    /// <summary>
    /// 等待事件下一次触发的 Yieldable（2 个参数）
    /// </summary>
    public class EventWait<TSource, TArg1> : Yieldable, Cancelable
    {
        /// <summary>
        /// Source-only predicates; they always run before any in mFullFilters, whichever kind was
        /// added first.
        /// </summary>
        private readonly List<Func<TSource, bool>> mFilters = new List<Func<TSource, bool>>();
        /// <summary>
        /// Predicates over source and argument together, run only when every source-only predicate
        /// passed.
        /// </summary>
        private readonly List<Func<TSource, TArg1, bool>> mFullFilters = new List<Func<TSource, TArg1, bool>>();
        private volatile bool mFired;
        private volatile bool mCanceled;

        /// <summary>
        /// Typed as the source-level handle even though the registration may return a wider filter;
        /// only Remove is used.
        /// </summary>
        internal EventFilter<TSource> Ref { get; set; }

        internal void Fire(TSource source, TArg1 arg1)
        {
            foreach (Func<TSource, bool> f in mFilters)
            {
                if (!f(source))
                {
                    return;
                }
            }
            // With Filter(s => s == a) and Filter((s, x) => x > 0), firing (a, 0) fails here and
            // the wait stays pending, while (a, 1) finishes it.
            foreach (Func<TSource, TArg1, bool> f in mFullFilters)
            {
                if (!f(source, arg1))
                {
                    return;
                }
            }
            mFired = true;
            // Reached only after both lists passed completely; an empty list counts as passed.
            Ref.Remove();
        }

        /// <summary>
        /// 只等事件源满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1> Filter(Func<TSource, bool> filter)
        {
            mFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 只等事件源和参数满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1> Filter(Func<TSource, TArg1, bool> filter)
        {
            // Goes into the second list, so it runs after all source-only filters no matter when
            // it was added.
            mFullFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 设置过滤条件：w =&gt; w.Filter(...)
        /// </summary>
        public EventWait<TSource, TArg1> Filter(Action<EventWait<TSource, TArg1>> config)
        {
            config(this);
            return this;
        }

        public bool Finished
        {
            get { return mFired || mCanceled; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public bool Canceled
        {
            get { return mCanceled; }
        }

        public void Cancel()
        {
            mCanceled = true;
            // Cancel does not check mFired; Finished is already true after a fire, and only
            // Canceled changes.
            Ref.Remove();
        }

        public void OnYield(Job job, FF.Worker.Worker worker)
        {
        }

        public void OnFrame(Job job, FF.Worker.Worker worker)
        {
        }
    }

    /// <summary>
    /// 等待事件下一次触发的 Yieldable（3 个参数）
    /// </summary>
    public class EventWait<TSource, TArg1, TArg2> : Yieldable, Cancelable
    {
        private readonly List<Func<TSource, bool>> mFilters = new List<Func<TSource, bool>>();
        /// <summary>
        /// Each predicate gets the source and both arguments at once; no overload takes only the
        /// first argument.
        /// </summary>
        private readonly List<Func<TSource, TArg1, TArg2, bool>> mFullFilters = new List<Func<TSource, TArg1, TArg2, bool>>();
        private volatile bool mFired;
        private volatile bool mCanceled;

        internal EventFilter<TSource> Ref { get; set; }

        internal void Fire(TSource source, TArg1 arg1, TArg2 arg2)
        {
            foreach (Func<TSource, bool> f in mFilters)
            {
                if (!f(source))
                {
                    return;
                }
            }
            // Arguments go to each predicate in declaration order; a predicate that throws ends
            // Fire with mFired still false.
            foreach (Func<TSource, TArg1, TArg2, bool> f in mFullFilters)
            {
                if (!f(source, arg1, arg2))
                {
                    return;
                }
            }
            mFired = true;
            // Unregisters through the stored handle, so later triggers no longer reach this wait.
            Ref.Remove();
        }

        /// <summary>
        /// 只等事件源满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1, TArg2> Filter(Func<TSource, bool> filter)
        {
            mFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 只等事件源和参数满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1, TArg2> Filter(Func<TSource, TArg1, TArg2, bool> filter)
        {
            mFullFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 设置过滤条件：w =&gt; w.Filter(...)
        /// </summary>
        public EventWait<TSource, TArg1, TArg2> Filter(Action<EventWait<TSource, TArg1, TArg2>> config)
        {
            // The lambda runs before this returns; nothing of it is kept on the wait.
            config(this);
            return this;
        }

        public bool Finished
        {
            get { return mFired || mCanceled; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public bool Canceled
        {
            get { return mCanceled; }
        }

        public void Cancel()
        {
            mCanceled = true;
            // Removal is by entry, not by delegate, so other registrations of an equal handler are
            // untouched.
            Ref.Remove();
        }

        public void OnYield(Job job, FF.Worker.Worker worker)
        {
        }

        public void OnFrame(Job job, FF.Worker.Worker worker)
        {
        }
    }

    /// <summary>
    /// 等待事件下一次触发的 Yieldable（4 个参数）
    /// </summary>
    public class EventWait<TSource, TArg1, TArg2, TArg3> : Yieldable, Cancelable
    {
        private readonly List<Func<TSource, bool>> mFilters = new List<Func<TSource, bool>>();
        /// <summary>
        /// Four-argument predicates, checked in the order added after every source check.
        /// </summary>
        private readonly List<Func<TSource, TArg1, TArg2, TArg3, bool>> mFullFilters = new List<Func<TSource, TArg1, TArg2, TArg3, bool>>();
        private volatile bool mFired;
        private volatile bool mCanceled;

        /// <summary>
        /// Must point at the registration that delivers triggers to this wait; Fire and Cancel both
        /// remove through it.
        /// </summary>
        internal EventFilter<TSource> Ref { get; set; }

        internal void Fire(TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3)
        {
            foreach (Func<TSource, bool> f in mFilters)
            {
                if (!f(source))
                {
                    return;
                }
            }
            foreach (Func<TSource, TArg1, TArg2, TArg3, bool> f in mFullFilters)
            {
                // With no full filters added this loop does nothing, so source filters alone
                // decide the outcome.
                if (!f(source, arg1, arg2, arg3))
                {
                    return;
                }
            }
            mFired = true;
            // The wait finishes on the first accepted trigger; later triggers are not recorded.
            Ref.Remove();
        }

        /// <summary>
        /// 只等事件源满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3> Filter(Func<TSource, bool> filter)
        {
            mFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 只等事件源和参数满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3> Filter(Func<TSource, TArg1, TArg2, TArg3, bool> filter)
        {
            mFullFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 设置过滤条件：w =&gt; w.Filter(...)
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3> Filter(Action<EventWait<TSource, TArg1, TArg2, TArg3>> config)
        {
            config(this);
            return this;
        }

        public bool Finished
        {
            get { return mFired || mCanceled; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public bool Canceled
        {
            get { return mCanceled; }
        }

        public void Cancel()
        {
            mCanceled = true;
            // Removing the handler here means a canceled wait is never fired afterwards by new
            // dispatches.
            Ref.Remove();
        }

        public void OnYield(Job job, FF.Worker.Worker worker)
        {
        }

        public void OnFrame(Job job, FF.Worker.Worker worker)
        {
        }
    }

    /// <summary>
    /// 等待事件下一次触发的 Yieldable（5 个参数）
    /// </summary>
    public class EventWait<TSource, TArg1, TArg2, TArg3, TArg4> : Yieldable, Cancelable
    {
        private readonly List<Func<TSource, bool>> mFilters = new List<Func<TSource, bool>>();
        /// <summary>
        /// Five-argument predicates, run only after the source-only list passed.
        /// </summary>
        private readonly List<Func<TSource, TArg1, TArg2, TArg3, TArg4, bool>> mFullFilters = new List<Func<TSource, TArg1, TArg2, TArg3, TArg4, bool>>();
        private volatile bool mFired;
        private volatile bool mCanceled;

        internal EventFilter<TSource> Ref { get; set; }

        internal void Fire(TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4)
        {
            foreach (Func<TSource, bool> f in mFilters)
            {
                if (!f(source))
                {
                    return;
                }
            }
            // The full filters see the same argument values the source filters were tested with,
            // all from one trigger.
            foreach (Func<TSource, TArg1, TArg2, TArg3, TArg4, bool> f in mFullFilters)
            {
                if (!f(source, arg1, arg2, arg3, arg4))
                {
                    return;
                }
            }
            mFired = true;
            // After this, Finished reads true while Canceled stays false, which marks a normal
            // completion.
            Ref.Remove();
        }

        /// <summary>
        /// 只等事件源满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4> Filter(Func<TSource, bool> filter)
        {
            mFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 只等事件源和参数满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4> Filter(Func<TSource, TArg1, TArg2, TArg3, TArg4, bool> filter)
        {
            // Filters of either kind may be added while the wait is pending; each Fire uses
            // whatever the lists hold at that moment.
            mFullFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 设置过滤条件：w =&gt; w.Filter(...)
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4> Filter(Action<EventWait<TSource, TArg1, TArg2, TArg3, TArg4>> config)
        {
            config(this);
            return this;
        }

        public bool Finished
        {
            get { return mFired || mCanceled; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public bool Canceled
        {
            get { return mCanceled; }
        }

        public void Cancel()
        {
            mCanceled = true;
            // Also removes the handler a second time if the wait already fired; that removal
            // changes nothing.
            Ref.Remove();
        }

        public void OnYield(Job job, FF.Worker.Worker worker)
        {
        }

        public void OnFrame(Job job, FF.Worker.Worker worker)
        {
        }
    }

    /// <summary>
    /// 等待事件下一次触发的 Yieldable（6 个参数）
    /// </summary>
    public class EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> : Yieldable, Cancelable
    {
        private readonly List<Func<TSource, bool>> mFilters = new List<Func<TSource, bool>>();
        /// <summary>
        /// Six-argument predicates: the source and all five event arguments.
        /// </summary>
        private readonly List<Func<TSource, TArg1, TArg2, TArg3, TArg4, TArg5, bool>> mFullFilters = new List<Func<TSource, TArg1, TArg2, TArg3, TArg4, TArg5, bool>>();
        private volatile bool mFired;
        private volatile bool mCanceled;

        internal EventFilter<TSource> Ref { get; set; }

        internal void Fire(TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4, TArg5 arg5)
        {
            foreach (Func<TSource, bool> f in mFilters)
            {
                if (!f(source))
                {
                    return;
                }
            }
            foreach (Func<TSource, TArg1, TArg2, TArg3, TArg4, TArg5, bool> f in mFullFilters)
            {
                // A failed check returns without touching the flags, so the wait keeps waiting and
                // the handler stays registered.
                if (!f(source, arg1, arg2, arg3, arg4, arg5))
                {
                    return;
                }
            }
            mFired = true;
            // Only reached once every source and full filter returned true for this trigger.
            Ref.Remove();
        }

        /// <summary>
        /// 只等事件源满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> Filter(Func<TSource, bool> filter)
        {
            mFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 只等事件源和参数满足条件的触发
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> Filter(Func<TSource, TArg1, TArg2, TArg3, TArg4, TArg5, bool> filter)
        {
            mFullFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// 设置过滤条件：w =&gt; w.Filter(...)
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> Filter(Action<EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>> config)
        {
            config(this);
            return this;
        }

        public bool Finished
        {
            // mFired and mCanceled never go back to false here, so once true, Finished stays true.
            get { return mFired || mCanceled; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public bool Canceled
        {
            get { return mCanceled; }
        }

        public void Cancel()
        {
            mCanceled = true;
            // As in the other arities, Canceled turns true at once, and Finished follows from it.
            Ref.Remove();
        }

        public void OnYield(Job job, FF.Worker.Worker worker)
        {
        }

        /// <summary>
        /// Empty, like OnYield; all progress comes from Fire and Cancel.
        /// </summary>
        public void OnFrame(Job job, FF.Worker.Worker worker)
        {
        }
    }
}
