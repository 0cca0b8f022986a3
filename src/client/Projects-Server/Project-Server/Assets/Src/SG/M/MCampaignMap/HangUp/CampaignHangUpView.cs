/*
 * Popup view that loads the hang-up panel prefab, binds it to the shared CampaignHangUpViewData
 * and sends button clicks to the presenter. CloseButton stops the loop and closes the popup, while
 * StopHangUpBtn only stops it. Pausing the popup hides the panel, and continuing it shows the
 * panel again.
 */
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MCampaignMap.HangUp
{
    class CampaignHangUpView : BasicPopView<CampaignHangUpPresenter>
    {
        /// <summary>
        /// A click outside the popup does not close it, so closing by click goes through
        /// CloseButton, which stops the loop first.
        /// </summary>
        protected override bool ClickToClose
        {
            get
            {
                return false;
            }
        }

        [Inject]
        CampaignHangUpViewData mViewData;

        GameObject mPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(params object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("campaignmap/prefab/campaignhanguppanel", "CampaignHangUpPanel", ghost, Container, true);
            mPanel = ghost.AsPrefab();
            mPanel.GetComponent<CampaignHangUpPanel>().BindData(mViewData);
            // Each handler is filtered to one element name. StopHangUp runs before Close, so the
            // job is cancelled and any unfinished entry is removed before the popup goes.
            UIEvent.onClick.AddHandler(() => { Presenter.StopHangUp();Close(); }, 0, false).Filter(catcher => catcher.ElementName == "CloseButton");
            UIEvent.onClick.AddHandler(() => { Presenter.StopHangUp(); }, 0, false).Filter(catcher => catcher.ElementName == "StopHangUpBtn");
        }

        protected override void DoUnload()
        {

        }

        protected override IEnumerator<Yieldable> DoEnter(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }
    }
}
