/*
 * Shows the paid-back pop-up. On load it instantiates the panel prefab into the container, binds
 * it to the injected view data, and routes the close and reward button clicks. Pausing and
 * continuing the pop-up hide and show that panel, while entering and exiting only make the
 * container appear and disappear.
 */
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MPayPlan.View
{
    class PaidBackView : BasicPopView<PaidBackPresenter>
    {
        [Inject(false)]
        private PaidBackViewData mViewData;

        private GameObject mPanel;

        public PaidBackView()
        {
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("payplan/prefab/paidbackpanel", "PaidBackPanel", ghost, Container, true);
            // mPanel is set only here, so DoPopPause and DoPopContinue rely on the load having run
            // first.
            mPanel = ghost.AsPrefab();
            mPanel.GetComponent<PaidBackPanel>().BindData(mViewData);

            // Each handler reacts only to clicks whose element name matches its filter.
            UIEvent.onClick.AddHandler(() => { Close(); }).Filter(catcher => catcher.ElementName == "CloseBtn");
            UIEvent.onClick.AddHandler(() => { Presenter.ReceivePaidBack(); }).Filter(catcher => catcher.ElementName == "RewardBtn");
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }
}
