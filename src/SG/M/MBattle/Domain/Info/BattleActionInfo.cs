/*
 * Base for battle action records that FF.Worker jobs can wait on and cancel. Cancel sets Canceled,
 * and only Over sets Finished. FinishJob is always false and both frame callbacks are empty, so
 * completion depends entirely on some caller invoking Over.
 */
using FF.Common;
using FF.Worker;

namespace Assets.Src.SG.M.MBattle.Domain.Info
{
    public abstract class BattleActionInfo : Yieldable, Cancelable
    {
        private bool mCanceled;

        private bool mFinished;

        protected BattleActionInfo()
        {
        }

        bool Cancelable.Canceled
        {
            get { return mCanceled; }
        }

        bool Yieldable.Finished
        {
            get { return mFinished; }
        }

        bool Yieldable.FinishJob
        {
            get { return false; }
        }

        void Cancelable.Cancel()
        {
            mCanceled = true;
        }

        void Yieldable.OnFrame(Job job, Worker worker)
        {
        }

        void Yieldable.OnYield(Job job, Worker worker)
        {
        }

        public void Over()
        {
            mFinished = true;
        }
    }
}
