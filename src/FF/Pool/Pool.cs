/*
 * Keeps idle objects on a stack for reuse, and the caller's callbacks do the real work. create
 * makes objects during Init or when the stack is empty. onBack resets an object both when Init
 * fills the pool and when Back returns one, onGet prepares it on the way out, and onDestroy
 * disposes of objects the pool will not keep. Only idle objects are held; handed-out objects are
 * not tracked, so Clear and the size limit apply only to the stack.
 */
using System;
using System.Collections.Generic;

namespace FF.Pool
{
    /// <summary>
    /// 对象池
    /// </summary>
    public abstract class Pool<T> where T : class
    {
        /// <summary>
        /// 预先创建对象
        /// </summary>
        public abstract void Init();

        /// <summary>
        /// 取出一个对象（池空时新建；新建失败时为 null）
        /// </summary>
        public abstract T Get();

        /// <summary>
        /// 归还对象
        /// </summary>
        public abstract void Back(T obj);

        /// <summary>
        /// 池中空闲的对象数
        /// </summary>
        public abstract int IdleCount { get; }

        /// <summary>
        /// 销毁所有空闲对象
        /// </summary>
        public abstract void Clear();
    }

    /// <summary>
    /// 由回调定制的对象池：create 新建，onGet 取出时，onBack 归还时，onDestroy 超出上限或清空时
    /// </summary>
    public class CustomPool<T> : Pool<T> where T : class
    {
        private readonly int mInitCount;
        private readonly int mMaxCount;
        private readonly Func<T> mCreate;
        private readonly Action<T> mOnGet;
        private readonly Action<T> mOnBack;
        private readonly Action<T> mOnDestroy;
        private readonly Stack<T> mIdle = new Stack<T>();

        public CustomPool(int initCount, int maxCount, Func<T> create, Action<T> onGet = null, Action<T> onBack = null, Action<T> onDestroy = null)
        {
            // Negative counts become 0, and the limit is raised to at least the initial count,
            // e.g. (3, 1) gives a limit of 3.
            mInitCount = Math.Max(0, initCount);
            mMaxCount = Math.Max(mInitCount, maxCount);
            mCreate = create;
            mOnGet = onGet;
            mOnBack = onBack;
            mOnDestroy = onDestroy;
        }

        public override int IdleCount
        {
            get { return mIdle.Count; }
        }

        public override void Init()
        {
            while (mIdle.Count < mInitCount)
            {
                T obj = mCreate();
                if (obj == null)
                {
                    // A null from create ends filling early, so IdleCount can stay below the
                    // initial count.
                    break;
                }
                if (mOnBack != null)
                {
                    mOnBack(obj);
                }
                mIdle.Push(obj);
            }
        }

        public override T Get()
        {
            // The last object returned is the first reused; a null from create goes back to the
            // caller without onGet.
            T obj = mIdle.Count > 0 ? mIdle.Pop() : mCreate();
            if (obj != null && mOnGet != null)
            {
                mOnGet(obj);
            }
            return obj;
        }

        public override void Back(T obj)
        {
            if (obj == null)
            {
                return;
            }
            if (mOnBack != null)
            {
                mOnBack(obj);
            }
            // onBack has already run, so an object dropped at the limit gets onBack and then
            // onDestroy; with no onDestroy it is simply not kept.
            if (mIdle.Count < mMaxCount)
            {
                mIdle.Push(obj);
            }
            else if (mOnDestroy != null)
            {
                mOnDestroy(obj);
            }
        }

        public override void Clear()
        {
            while (mIdle.Count > 0)
            {
                T obj = mIdle.Pop();
                if (mOnDestroy != null)
                {
                    mOnDestroy(obj);
                }
            }
        }
    }
}
