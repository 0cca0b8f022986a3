/*
 * Mirrors a ProgressCounter, passed as the first load argument, into the loading view's progress
 * bar. A job polls it once per frame until OnViewExit cancels the job.
 */
namespace Assets.Src.SG.M.MGameEntry.View {

   using FF.IOC.Injection;
   using FF.Worker;
   using global::System;
   using global::System.Collections.Generic;
   using UnityEngine;
   using Assets.Src.Core.Framework;
   using Assets.Src.Core;
   using Core.Common;

   internal class LoadingPresenter : Presenter {

      [Inject(false)]
      private LoadingViewData mViewData;

      private ProgressCounter mCounter;
      private Job mLoopJob;
      /// <summary>
      /// Starts at -1 so the first poll writes the bar unless Progress is itself -1. After that the
      /// bar only changes when Progress changes.
      /// </summary>
      private float mLastProgress = -1f;

      public LoadingPresenter() {

      }

      #region
      public override void OnViewLoaded(object[] args) {
         mCounter = (ProgressCounter)args[0];
         mLoopJob = Loop().RunAsJob();
      }

      public override void OnViewExit() {
         mLoopJob.Cancel();
         mLoopJob = null;
      }

      private IEnumerator<Yieldable> Loop() {
         while (true) {
            yield return null;
            if (mLastProgress != mCounter.Progress) {
               mLastProgress = mCounter.Progress;
               mViewData.ProgressBar.SliderValue.Value = mLastProgress;
               // The percentage is truncated, not rounded: a progress of 0.456 gives 45.6 and then
               // "45%".
               mViewData.ProgressBar.Desc.Value = "{0}%".Formatx((int)(mLastProgress * 100f));
            }
         }
      }
      #endregion
   }
}
