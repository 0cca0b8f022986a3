/*
 * Handle objects returned when a handler is added. Each holds the owning event and its
 * HandlerEntry, appends filter delegates to that entry, and can remove the entry. The generic
 * chain adds one Filter overload per level, each taking one more event argument, and every
 * overload appends to the same entry list.
 */
using System;

namespace FF.Event
{
    /// <summary>
    /// 无参数事件的 AddHandler 结果：可加过滤条件或移除该处理器
    /// </summary>
    public class EventFilter
    {
        private readonly EventCore mEvent;
        private readonly HandlerEntry mEntry;

        internal EventFilter(EventCore evt, HandlerEntry entry)
        {
            mEvent = evt;
            mEntry = entry;
        }

        /// <summary>
        /// 只在条件成立时处理（多个条件取“且”）
        /// </summary>
        public EventFilter Filter(Func<bool> filter)
        {
            // Conditions build up on the shared entry in the order added; nothing here takes one
            // back out.
            mEntry.AddFilter(filter);
            return this;
        }

        /// <summary>
        /// 移除该处理器
        /// </summary>
        public void Remove()
        {
            // Goes through RemoveEntry, so calling it twice, or after a once handler was already
            // dropped, does nothing more.
            mEvent.RemoveEntry(mEntry);
        }
    }

    /// <summary>
    /// 有事件源的事件的 AddHandler 结果：过滤条件作用于事件源；
    /// 实际对象为带事件全部参数的 EventFilter，可转换后按更多参数过滤
    /// </summary>
    public class EventFilter<TSource>
    {
        private readonly EventCore mEvent;
        private readonly HandlerEntry mEntry;

        internal EventFilter(EventCore evt, HandlerEntry entry)
        {
            mEvent = evt;
            mEntry = entry;
        }

        /// <summary>
        /// Lets the derived levels append their wider filters to the same entry this handle wraps.
        /// </summary>
        internal HandlerEntry Entry
        {
            get { return mEntry; }
        }

        /// <summary>
        /// 只在事件源满足条件时处理（多个条件取“且”）
        /// </summary>
        public EventFilter<TSource> Filter(Func<TSource, bool> filter)
        {
            // Returns the EventFilter<TSource> type, so chaining after this call loses the wider
            // overloads. Call those first, or keep the derived reference.
            mEntry.AddFilter(filter);
            return this;
        }

        /// <summary>
        /// 移除该处理器
        /// </summary>
        public void Remove()
        {
            mEvent.RemoveEntry(mEntry);
        }
    }

    /// <summary>
    /// 按前 2 个参数过滤
    /// </summary>
    public class EventFilter<TSource, TArg1> : EventFilter<TSource>
    {
        /// <summary>
        /// Adds no state; every level wraps the same event and entry passed up to the base.
        /// </summary>
        internal EventFilter(EventCore evt, HandlerEntry entry)
            : base(evt, entry)
        {
        }

        /// <summary>
        /// Shares the entry's single Filters list with the narrower overloads, so that list mixes
        /// delegate types and its order is the call order across all levels.
        /// </summary>
        public EventFilter<TSource, TArg1> Filter(Func<TSource, TArg1, bool> filter)
        {
            Entry.AddFilter(filter);
            return this;
        }
    }

    /// <summary>
    /// 按前 3 个参数过滤
    /// </summary>
    public class EventFilter<TSource, TArg1, TArg2> : EventFilter<TSource, TArg1>
    {
        internal EventFilter(EventCore evt, HandlerEntry entry)
            : base(evt, entry)
        {
        }

        public EventFilter<TSource, TArg1, TArg2> Filter(Func<TSource, TArg1, TArg2, bool> filter)
        {
            // Returns this level's type, so further three-argument filters can follow in the
            // chain, while the inherited narrower ones still return their own level.
            Entry.AddFilter(filter);
            return this;
        }
    }

    /// <summary>
    /// 按前 4 个参数过滤
    /// </summary>
    public class EventFilter<TSource, TArg1, TArg2, TArg3> : EventFilter<TSource, TArg1, TArg2>
    {
        internal EventFilter(EventCore evt, HandlerEntry entry)
            : base(evt, entry)
        {
        }

        public EventFilter<TSource, TArg1, TArg2, TArg3> Filter(Func<TSource, TArg1, TArg2, TArg3, bool> filter)
        {
            // Same pattern one level wider: the delegate goes into the entry's list exactly as
            // given, with no check of its arguments here.
            Entry.AddFilter(filter);
            return this;
        }
    }

    /// <summary>
    /// 按前 5 个参数过滤
    /// </summary>
    public class EventFilter<TSource, TArg1, TArg2, TArg3, TArg4> : EventFilter<TSource, TArg1, TArg2, TArg3>
    {
        internal EventFilter(EventCore evt, HandlerEntry entry)
            : base(evt, entry)
        {
        }

        public EventFilter<TSource, TArg1, TArg2, TArg3, TArg4> Filter(Func<TSource, TArg1, TArg2, TArg3, TArg4, bool> filter)
        {
            Entry.AddFilter(filter);
            return this;
        }
    }

    /// <summary>
    /// 按前 6 个参数过滤
    /// </summary>
    public class EventFilter<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> : EventFilter<TSource, TArg1, TArg2, TArg3, TArg4>
    {
        internal EventFilter(EventCore evt, HandlerEntry entry)
            : base(evt, entry)
        {
        }

        public EventFilter<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> Filter(Func<TSource, TArg1, TArg2, TArg3, TArg4, TArg5, bool> filter)
        {
            // The widest level: one call here can test the source and all five further arguments
            // together.
            Entry.AddFilter(filter);
            return this;
        }
    }
}
