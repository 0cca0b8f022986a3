/*
 * Drives the resource update view from a ProgressCounter given as the first load argument. It
 * writes the total size into two messages once. A per-frame job then copies progress into the bar
 * until OnViewExit cancels it.
 */
using Assets.Src.SG.M.MCommon.ProgressBar;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MGameEntry.View {

   using FF.IOC.Injection;
   using FF.Worker;
   using UnityEngine;
   using Assets.Src.Core.Framework;
   using Core.Common;

   internal class ResUpdatePresenter : Presenter {

      [Inject(false)]
      private ResUpdateViewData mViewData;

      private ProgressCounter mCounter;
      private Job mLoopJob;
      private float mLastProgress = -1;

      public ResUpdatePresenter() {

      }

      #region
      public override void OnViewLoaded(object[] args) {
         mCounter = (ProgressCounter)args[0];
         mLoopJob = Loop().RunAsJob();
         // TotalStep is divided by 1024 squared to give megabytes; 5242880 becomes "5.00" with the
         // F2 format used in both messages.
         float totalSize = mCounter.TotalStep / (1024f * 1024f);
         mViewData.ProgressDesc.Value = "更新中（共{0:F2}M）".Formatx(totalSize);
         mViewData.ConfirmationDesc.Value = "游戏需要进行更新，本次更新包大小共{0:F2}M\n（未更新则无法进入游戏）".Formatx(totalSize);
      }

      public override void OnViewExit() {
         mLoopJob.Cancel();
         mLoopJob = null;
      }

      private IEnumerator<Yieldable> Loop() {
         while (true) {
            yield return null;
            // mLastProgress starts at -1, so the first frame writes the bar. The percentage is
            // truncated, so 0.999 shows "99%".
            if (mLastProgress != mCounter.Progress) {
               mLastProgress = mCounter.Progress;
               mViewData.ProgressBar.SliderValue.Value = mLastProgress;
               mViewData.ProgressBar.Desc.Value = "{0}%".Formatx((int)(mLastProgress * 100f));
            }
         }
      }

      private void UpdateVD() {
         if (mLastProgress != mCounter.Progress) {
            mLastProgress = mCounter.Progress;
            mViewData.ProgressBar.SliderValue.Value = mLastProgress;
            mViewData.ProgressBar.Desc.Value = "{0}%".Formatx((int)(mLastProgress * 100f));
         }

      }
      #endregion
   }
}
