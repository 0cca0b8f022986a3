/*
 * Loads the gain record prefab into the container, binds it to the injected
 * EscortGainRecordViewData, and sends BuyGainBtn clicks to the presenter's BuyGain. Pausing and
 * continuing hide and show the panel object, and entering and exiting animate the container.
 */
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MEscort.View.GainRecord
{
    internal class EscortGainRecordView : BasicPanelView<EscortGainRecordPresenter>
    {
        [Inject]
        EscortGainRecordViewData mViewData;

        GameObject mPanel;

        /// <summary>
        /// The panel title comes from the view data's Title, which the presenter sets to the gain's
        /// name.
        /// </summary>
        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get
            {
                return mViewData.Title;
            }
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab("escort/prefab/escortgainrecordpanel", "EscortGainRecordPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<EscortGainRecordPanel>().BindData(mViewData);

            AddUIClickHandler("BuyGainBtn", () => { Presenter.BuyGain(); });
        }

        protected override void DoContinuePanel()
        {
            this.mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            this.mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
