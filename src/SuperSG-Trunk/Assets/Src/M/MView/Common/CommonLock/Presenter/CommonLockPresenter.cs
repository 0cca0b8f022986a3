/*
 * Closes the lock popup after a configured wait or as soon as a payment succeeds, whichever comes
 * first. Activation starts the timed job and subscribes to the payment event. Deactivation cancels
 * the job and unsubscribes, so neither path fires for an inactive view.
 */
using System.Collections.Generic;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.Lock.View;

namespace Assets.Src.SG.M.MCommon.Lock.View {
    internal class CommonLockPresenter : Presenter {
        [Inject]
        private CommonLockViewData mViewData;
        [Inject]
        private AuthEventGroup mAEG;

        private Job waitForClose;
        
        public override void OnViewActivated() {
            waitForClose = WaitForClose().RunAsJob();
            mAEG.onPaySucceed.AddHandler(OnPaySucceed);
        }

        public override void OnViewDeactivate() {
            if (waitForClose.IsNotNull()) {
                waitForClose.Cancel();
                waitForClose = null;
            }
            mAEG.onPaySucceed.RemoveHandler(OnPaySucceed);
        }

        private void OnPaySucceed() {
            CloseLockView();
        }

        private IEnumerator<Yieldable> WaitForClose() {
            yield return Jobs.WaitSecond((float)Local.Ins["COMMON_LOCK_CLOSE_WAIT_SECONDS"], true);

            CloseLockView();
        }

        private void CloseLockView() {
            // The active check keeps a second close request from closing the view again. This
            // happens, for example, when a payment arrives after the timer has already closed it.
            if (ViewService.CheckViewActive(ViewID))
                CloseView();
        }
    }
}
