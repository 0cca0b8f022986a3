/*
 * Lets a worker job wait on a Unity AsyncOperation. Finished reads isDone on each query, OnFrame
 * and OnYield do nothing, and Cancel ends the wait early and drops the operation. The & and |
 * operators pass both operands to Jobs.WaitAll or Jobs.WaitOne to combine waits.
 */
using FF.Common;
using FF.Worker;
using Yield = FF.Worker.Yield;
using UnityEngine;

namespace Assets.Src.Core.Common
{
    /// <summary>
    /// 协程工作
    /// </summary>
    class YieldableAsyncOperation<T> : Yieldable, Cancelable where T : AsyncOperation
    {
        bool mCanceld;
        T mAO;

        public YieldableAsyncOperation(T ao)
        {
            this.mAO = ao;
        }

        /// <summary>
        /// Returns null after Cancel.
        /// </summary>
        public T AsyncOperation
        {
            get
            {
                return mAO;
            }
        }

        #region Yieldable Impl

        bool Cancelable.Canceled
        {
            get
            {
                return mCanceld;
            }
        }

        bool Yieldable.Finished
        {
            get
            {
                // Checked first because Cancel nulls mAO, and reading isDone after that would
                // throw.
                if (mCanceld)
                    return true;

                return this.mAO.isDone;
            }
        }

        bool Yieldable.FinishJob
        {
            get
            {
                return false;
            }
        }

        void Cancelable.Cancel()
        {
            this.mCanceld = true;
            this.mAO = null;
        }

        void Yieldable.OnFrame(Job job, Worker worker)
        {

        }

        void Yieldable.OnYield(Job job, Worker worker)
        {

        }

        #endregion

        #region 运算符操作

        public static Yield.WaitAll operator &(YieldableAsyncOperation<T> a, YieldableAsyncOperation<T> b)
        {
            return Jobs.WaitAll(a, b);
        }

        public static Yield.WaitOne operator |(YieldableAsyncOperation<T> a, YieldableAsyncOperation<T> b)
        {
            return Jobs.WaitOne(a, b);
        }

        /// <summary>
        /// These overloads take any Yieldable on the right, so an operation can be combined with
        /// other waitable kinds.
        /// </summary>
        public static Yield.WaitAll operator &(YieldableAsyncOperation<T> a, Yieldable b)
        {
            return Jobs.WaitAll(a, b);
        }

        public static Yield.WaitOne operator |(YieldableAsyncOperation<T> a, Yieldable b)
        {
            return Jobs.WaitOne(a, b);
        }

        #endregion
    }
}
