/*
 * Keeps the handler entries of one event in an ordered list: highest priority first, and equal
 * priorities in registration order. A lock on the list guards every access to it. Add creates the
 * HandlerEntry that a filter object wraps, and Remove, RemoveEntry and Clear take entries out,
 * each also setting the entry's Removed flag. A dispatch works on the copy returned by
 * BeginDispatch, so additions and removals made meanwhile don't change the array being walked. It
 * then calls Accepted for each entry whose filters passed, which drops a one-shot entry.
 */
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
    /// 一个已登记的处理器及其过滤条件
    /// </summary>
    public sealed class HandlerEntry
    {
        /// <summary>
        /// Typed only as Delegate; its parameter shape is whatever the concrete event registers.
        /// </summary>
        internal Delegate Handler;
        internal int Priority;
        internal bool Once;
        /// <summary>
        /// Stays null until the first AddFilter; it holds filter delegates of possibly different
        /// arities, in the order they were added.
        /// </summary>
        internal List<Delegate> Filters;
        /// <summary>
        /// Set whenever the entry leaves the list, so a snapshot from BeginDispatch that still
        /// holds the entry can tell it is gone.
        /// </summary>
        internal volatile bool Removed;

        internal void AddFilter(Delegate filter)
        {
            if (Filters == null)
            {
                Filters = new List<Delegate>();
            }
            Filters.Add(filter);
        }
    }

    /// <summary>
    /// 事件的公共实现：按优先级（大者先，同级按登记顺序）保存处理器，分发时使用快照，
    /// 处理器的异常记入日志，不影响其他处理器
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
                // Walks back from the end past strictly lower priorities. With priorities [5, 3,
                // 0], adding 3 stops at index 2 and gives [5, 3, 3new, 0], so ties keep
                // registration order.
                int index = mEntries.Count;
                while (index > 0 && mEntries[index - 1].Priority < priority)
                {
                    index--;
                }
                mEntries.Insert(index, entry);
            }
            return entry;
        }

        /// <summary>
        /// 移除最后登记的、与 handler 相等的处理器
        /// </summary>
        protected void Remove(Delegate handler)
        {
            if (handler == null)
            {
                return;
            }
            lock (mEntries)
            {
                // Scans from the end, so when the same delegate is registered twice only the later
                // copy goes. Delegate equality means the same method and target.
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
                // Marking the flag and List.Remove are both harmless when the entry is already
                // gone, so a second removal does nothing more.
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
            // Read outside the lock; a disabled event gives an empty array, not null.
            if (!mEnabled)
            {
                return new HandlerEntry[0];
            }
            lock (mEntries)
            {
                return mEntries.ToArray();
            }
        }

        /// <summary>
        /// 处理器通过过滤后调用：移除只分发一次的处理器
        /// </summary>
        protected void Accepted(HandlerEntry entry)
        {
            // Removal happens here rather than in BeginDispatch, so a once entry stays registered
            // until a dispatch accepts it.
            if (entry.Once)
            {
                RemoveEntry(entry);
            }
        }

        /// <summary>
        /// 为 AddHandler 的结果创建过滤器（由具体事件类创建带全部参数的过滤器）
        /// </summary>
        internal abstract object CreateFilter(HandlerEntry entry);

        protected void OnHandlerError(Exception ex)
        {
            this.Error("事件处理出错: {0}", ex);
        }

        /// <summary>
        /// Clears the handlers but leaves Enabled as it was.
        /// </summary>
        public virtual void Dispose()
        {
            Clear();
            mDisposed = true;
        }
    }

    /// <summary>
    /// 有事件源的事件的根：接受无参数的处理器。
    /// 各层的 AddHandler 都返回 TFilter（带事件全部参数的过滤器），Filter 可按事件源或按前几个参数过滤
    /// </summary>
    public abstract class EventRoot<TSource, TFilter> : EventCore
        where TFilter : EventFilter<TSource>
    {
        public TFilter AddHandler(Handler handler, int priority = 0, bool dispatchOnce = false)
        {
            // The concrete event's CreateFilter must return a TFilter for this entry; any other
            // object makes the cast throw InvalidCastException.
            return (TFilter)CreateFilter(Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler handler)
        {
            // Removes at most one entry, the last one registered that equals handler; a null
            // handler is ignored.
            Remove(handler);
        }
    }
}
