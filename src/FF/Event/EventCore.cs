using System;
using System.Collections.Generic;

namespace FF.Event
{
    /// <summary>
    /// 事件的公共接口
    /// </summary>
    public interface IEvent : IDisposable
    {
        /// <summary>
        /// 停用时 Trigger 不分发
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// 移除所有处理器
        /// </summary>
        void RemoveAllHandlers();
    }

    /// <summary>
    /// 一个已登记的处理器
    /// </summary>
    public sealed class HandlerEntry
    {
        internal Delegate Handler;
        internal int Priority;
        internal bool Once;
        internal Delegate Filter;
        internal volatile bool Removed;
    }

    /// <summary>
    /// 事件的公共实现：按优先级（大者先）保存处理器，分发时使用快照，处理器异常不影响其他处理器
    /// </summary>
    public abstract class EventCore : IEvent
    {
        private readonly List<HandlerEntry> mEntries = new List<HandlerEntry>();
        private bool mEnabled = true;
        private bool mDisposed;

        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        public bool Disposed
        {
            get { return mDisposed; }
        }

        /// <summary>
        /// 登记的处理器数
        /// </summary>
        public int HandlerCount
        {
            get
            {
                lock (mEntries)
                {
                    return mEntries.Count;
                }
            }
        }

        protected HandlerEntry Add(Delegate handler, int priority, bool once)
        {
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }
            HandlerEntry entry = new HandlerEntry();
            entry.Handler = handler;
            entry.Priority = priority;
            entry.Once = once;
            lock (mEntries)
            {
                int index = mEntries.Count;
                while (index > 0 && mEntries[index - 1].Priority < priority)
                {
                    index--;
                }
                mEntries.Insert(index, entry);
            }
            return entry;
        }

        protected void Remove(Delegate handler)
        {
            if (handler == null)
            {
                return;
            }
            lock (mEntries)
            {
                for (int i = mEntries.Count - 1; i >= 0; i--)
                {
                    if (Equals(mEntries[i].Handler, handler))
                    {
                        mEntries[i].Removed = true;
                        mEntries.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        internal void RemoveEntry(HandlerEntry entry)
        {
            lock (mEntries)
            {
                entry.Removed = true;
                mEntries.Remove(entry);
            }
        }

        /// <summary>
        /// 移除所有处理器
        /// </summary>
        public void RemoveAllHandlers()
        {
            Clear();
        }

        /// <summary>
        /// 移除所有处理器
        /// </summary>
        public void Clear()
        {
            lock (mEntries)
            {
                foreach (HandlerEntry e in mEntries)
                {
                    e.Removed = true;
                }
                mEntries.Clear();
            }
        }

        /// <summary>
        /// 分发开始：返回处理器快照（停用时为空）
        /// </summary>
        protected HandlerEntry[] BeginDispatch()
        {
            if (!mEnabled)
            {
                return new HandlerEntry[0];
            }
            lock (mEntries)
            {
                return mEntries.ToArray();
            }
        }

        protected bool Accept(HandlerEntry entry)
        {
            if (entry.Removed)
            {
                return false;
            }
            Func<bool> filter = entry.Filter as Func<bool>;
            if (filter != null && !filter())
            {
                return false;
            }
            if (entry.Once)
            {
                RemoveEntry(entry);
            }
            return true;
        }

        protected bool Accept<TSource>(HandlerEntry entry, TSource source)
        {
            if (entry.Removed)
            {
                return false;
            }
            Func<TSource, bool> filter = entry.Filter as Func<TSource, bool>;
            if (filter != null && !filter(source))
            {
                return false;
            }
            if (entry.Once)
            {
                RemoveEntry(entry);
            }
            return true;
        }

        protected void OnHandlerError(Exception ex)
        {
            this.Error("事件处理出错: {0}", ex);
        }

        public virtual void Dispose()
        {
            Clear();
            mDisposed = true;
        }
    }

    /// <summary>
    /// 有事件源的事件的根：接受无参数的处理器
    /// </summary>
    public abstract class EventRoot<TSource> : EventCore
    {
        public EventFilter<TSource> AddHandler(Handler handler, int priority = 0, bool dispatchOnce = false)
        {
            return new EventFilter<TSource>(this, Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// AddHandler 的结果：可以加过滤条件或移除该处理器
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

        internal HandlerEntry Entry
        {
            get { return mEntry; }
        }

        /// <summary>
        /// 只在条件成立时处理（多次调用取“且”）
        /// </summary>
        public EventFilter Filter(Func<bool> filter)
        {
            Func<bool> old = mEntry.Filter as Func<bool>;
            mEntry.Filter = old == null ? filter : () => old() && filter();
            return this;
        }

        public void Remove()
        {
            mEvent.RemoveEntry(mEntry);
        }
    }

    /// <summary>
    /// 有事件源的 AddHandler 结果：过滤条件作用于事件源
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
        /// 只在事件源满足条件时处理（多次调用取“且”）
        /// </summary>
        public EventFilter<TSource> Filter(Func<TSource, bool> filter)
        {
            Func<TSource, bool> old = mEntry.Filter as Func<TSource, bool>;
            mEntry.Filter = old == null ? filter : s => old(s) && filter(s);
            return this;
        }

        public void Remove()
        {
            mEvent.RemoveEntry(mEntry);
        }
    }
}
