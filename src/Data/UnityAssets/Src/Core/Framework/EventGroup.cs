/*
 * Base for classes that group related events. Subclasses create each event through an InitEvent
 * overload, which constructs the event into the out field and adds it to an internal list. That
 * list lets the group toggle all registered events through Enabled and dispose them together in
 * Dispose. The overloads cover a plain Event and events with a class-typed source and up to five
 * extra arguments.
 */
using System;
using System.Collections.Generic;

using FF.Event;

namespace Assets.Src.Core.Framework {
    public abstract class EventGroup : IDisposable {
        private List<IEvent> mEvents = new List<IEvent>();
        private bool mEnabled = true;

        protected EventGroup() { }

        public bool Enabled {
            get { return mEnabled; }
            set { 
                // Only a real change is propagated; assigning the current value again leaves the
                // events untouched.
                if (mEnabled != value) {
                    mEvents.ForEach(e => e.Enabled = value);
                    mEnabled = value;
                }
            }
        }

        /// <summary>
        /// The out parameter lets subclass constructors assign their readonly fields while the
        /// group keeps its own reference for toggling and disposal.
        /// </summary>
        protected void InitEvent(out Event e) {
            e = new Event();
            mEvents.Add(e);
        }
        protected void InitEvent<TSource>(out Event<TSource> e)
        where TSource : class {
            e = new Event<TSource>();
            mEvents.Add(e);
        }
        protected void InitEvent<TSource, TArg1>(out Event<TSource, TArg1> e)
        where TSource : class {
            e = new Event<TSource, TArg1>();
            mEvents.Add(e);
        }
        protected void InitEvent<TSource, TArg1, TArg2>(out Event<TSource, TArg1, TArg2> e)
        where TSource : class {
            e = new Event<TSource, TArg1, TArg2>();
            mEvents.Add(e);
        }
        protected void InitEvent<TSource, TArg1, TArg2, TArg3>(out Event<TSource, TArg1, TArg2, TArg3> e)
        where TSource : class {
            e = new Event<TSource, TArg1, TArg2, TArg3>();
            mEvents.Add(e);
        }
        protected void InitEvent<TSource, TArg1, TArg2, TArg3, TArg4>(out Event<TSource, TArg1, TArg2, TArg3, TArg4> e)
        where TSource : class {
            e = new Event<TSource, TArg1, TArg2, TArg3, TArg4>();
            mEvents.Add(e);
        }
        protected void InitEvent<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>(out Event<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> e)
        where TSource : class {
            e = new Event<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>();
            mEvents.Add(e);
        }

        #region IDisposable members
        [FF.IOC.Injection.DestroyMethod]
        public void Dispose() {
            // Each registered event is cast to IDisposable; an event type that does not implement
            // it would make this cast throw.
            mEvents.ForEach(e => ((IDisposable)e).Dispose());
            mEvents.Clear();
            // The group must not be used after this: with the list null, InitEvent, a changing
            // Enabled value or another Dispose would throw.
            mEvents = null;
        }
        #endregion
    }
}
