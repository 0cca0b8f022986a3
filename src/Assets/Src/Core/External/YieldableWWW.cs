/*
 * Adapts a WWW request to the worker's Yieldable interface: OnFrame polls isDone, then latches
 * mFinished and drops the request, and Finished reports that flag or a cancel. Finished therefore
 * turns true only after some OnFrame call has seen the request done. The & and | operators combine
 * it with other waits through Jobs.WaitAll and Jobs.WaitOne.
 */
using FF.Common;
using FF.Worker;
using Yield = FF.Worker.Yield;
using UnityEngine;

namespace Assets.Src.Core.Common
{
    class YieldableWWW : Yieldable, Cancelable
    {
        bool mCanceld;
        bool mFinished;
        WWW mWWW;

        public YieldableWWW(WWW www)
        {
            this.mWWW = www;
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
                return mFinished || mCanceld;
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
            // Unlike YieldableAsyncOperation, cancelling keeps the WWW reference, but Finished
            // becomes true at once.
            this.mCanceld = true;
        }

        void Yieldable.OnFrame(Job job, Worker worker)
        {
            if (mWWW.isDone)
            {
                mFinished = true;
                mWWW = null;
            }
        }

        void Yieldable.OnYield(Job job, Worker worker)
        {

        }

        #endregion

        #region 运算符操作

        public static Yield.WaitAll operator &(YieldableWWW a, YieldableWWW b)
        {
            return Jobs.WaitAll(a, b);
        }

        public static Yield.WaitOne operator |(YieldableWWW a, YieldableWWW b)
        {
            return Jobs.WaitOne(a, b);
        }

        public static Yield.WaitAll operator &(YieldableWWW a, Yieldable b)
        {
            return Jobs.WaitAll(a, b);
        }

        public static Yield.WaitOne operator |(YieldableWWW a, Yieldable b)
        {
            return Jobs.WaitOne(a, b);
        }

        #endregion
    }
}
