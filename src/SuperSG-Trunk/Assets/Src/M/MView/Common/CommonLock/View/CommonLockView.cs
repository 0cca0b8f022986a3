/*
 * Popup view for the lock screen. Loading instantiates the CommonLockPanel prefab under the
 * container and binds it to the injected view data, and pausing and continuing hide and show that
 * panel. Entering and exiting play the container's appear and disappear animations, and unloading
 * does no work of its own.
 */
using System.Collections.Generic;
using UnityEngine;

using FF.IOC.Injection;
using FF.Worker;

using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;

using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MCommon.Lock.View {
    internal class CommonLockView : BasicPopView<CommonLockPresenter> {
        [Inject]
        private CommonLockViewData mView;

        private GameObject mPanel;

        /// <summary>
        /// Returning false stops a click from dismissing the lock, so it closes only through its
        /// presenter.
        /// </summary>
        protected override bool ClickToClose {
            get {
                return false;
            }
        }

        protected override void DoPopContinue() {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args) {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit() {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args) {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/commonlockpanel", "CommonLockPanel", ghost, Container, true);
            // mPanel is set only once the load finishes, and DoPopPause and DoPopContinue depend
            // on it being set.
            mPanel = ghost.AsPrefab();

            mPanel.GetComponent<CommonLockPanel>().BindData(mView);
        }

        protected override void DoPopPause() {
            mPanel.SetActive(false);
        }

        protected override void DoUnload() {
        }
    }
}
