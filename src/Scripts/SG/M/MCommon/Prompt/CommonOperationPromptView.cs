/*
 * Pop-up view for the operation prompt. On load it fetches the panel prefab into Container, binds
 * the injected view data to it, and sends clicks on the element named RechargeBtn to
 * Presenter.Recharge. Pause and continue hide and show that panel, and enter and exit play the
 * container's appear and disappear. mPanel is only assigned in DoPopLoad, so pause or continue
 * must not run before loading finishes.
 */
using FF.Event;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.System;
using FF.Worker;
using FF.IOC.Injection;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Prompt {
    class CommonOperationPromptView : BasicPopView<CommonOperationPromptPresenter> {

        [Inject]
        CommonOperationPromptViewData mViewData;
        GameObject mPanel;
        #region implements

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args) {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/commonoperationpromptpanel",
                "CommonOperationPromptPanel",mGhost, Container);

            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<CommonOperationPromptPanel>().BindData(mViewData);

            UIEvent.onClick.AddHandler(() => {
                Presenter.Recharge();
            }, 0).Filter(element => {
                return element.ElementName == "RechargeBtn";
            });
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

        protected override void DoPopPause() {
            mPanel.SetActive(false);
        }

        protected override void DoUnload() {

        }

        #endregion
    }
}
