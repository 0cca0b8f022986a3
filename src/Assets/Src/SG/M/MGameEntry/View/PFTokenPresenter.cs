/*
 * Keeps PFTokenViewData in step with the login state. On activation it copies
 * AuthService.PFTokenOK and the SDK's no-login text at once, then repeats this every 0.1 seconds
 * in a job until deactivation cancels it. ChannelLogin starts a channel login only when the SDK
 * reports none yet.
 */
using System.Collections.Generic;

namespace Assets.Src.SG.M.MGameEntry.View {
   using FF.IOC.Injection;
   using Assets.Src.Core.Framework;
   using Assets.Src.SG.System;
   using FF.Worker;
   using Assets.Src.Core.External;

   internal class PFTokenPresenter : Presenter {
      [Inject(false)]
      private PFTokenViewData mViewData;
      [Inject(false)]
      private AuthService mAuthService;

      private Job mLoopJob;

      public PFTokenPresenter() {

      }
      #region
      public override void OnViewActivated() {
         UpdateViewData();
         mLoopJob = Loop().RunAsJob();
      }

      public override void OnViewDeactivate() {
         mLoopJob.Cancel();
         mLoopJob = null;
      }

      private IEnumerator<Yieldable> Loop() {
         while (true) {
            // The copy runs before the wait, so each pass updates first and then sleeps 0.1
            // seconds.
            UpdateViewData();
            yield return Jobs.WaitSecond(0.1f);
         }
      }

      public void ChannelLogin() {
         if (!SuperSDK.INS.ChannelLogined) {
            SuperSDK.INS.ChannelLogin();
         }
      }

      private void UpdateViewData() {
         mViewData.Logined.Value = mAuthService.PFTokenOK;
         mViewData.NoLoginText.Value = SuperSDK.INS.NoLoginText;
      }
      #endregion
   }
}
