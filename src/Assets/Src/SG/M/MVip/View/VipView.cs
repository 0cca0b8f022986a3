/*
 * Unity view for the VIP screen. Loading puts the VIP panel prefab into the container, binds it to
 * the shared VipViewData and sends clicks on four named elements to the presenter. Entering and
 * exiting only animate the container, while pausing and continuing hide and show the panel.
 */
using System.Collections.Generic;
using FF.Worker;
using FF.Event.Observable;
using FF.IOC.Injection;
using UnityEngine;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MVip.View
{
    internal class VipView : BasicPanelView<VipPresenter>
    {
        [Inject(false)]
        private VipViewData mVipViewData;

        private GameObject mVipPanel;

        protected override ObsVal<string> PanelTitle
        {
            get { return mVipViewData.Title; }
        }

        /// <summary>
        /// mVipPanel is set only in DoLoadPanel, so pause and continue rely on the panel having
        /// been loaded first.
        /// </summary>
        protected override void DoContinuePanel()
        {
            mVipPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("vip/prefab/vippanel", "VipPanel", ghost, Container, true);
            mVipPanel = ghost.AsPrefab();
            mVipPanel.GetComponent<VipPanel>().BindData(mVipViewData);

            // Each handler receives all clicks, and its filter keeps only the element with the
            // given name. These names must match the object names in the prefab.
            UIEvent.onClick.AddHandler(() => Presenter.OpenRechargeView()).Filter(catcher => catcher.ElementName == "RechargeBtn");
            UIEvent.onClick.AddHandler((catcher, data) => Presenter.BuyVip()).Filter(catcher => catcher.ElementName == "BuyBtn");

            UIEvent.onClick.AddHandler((catcher, data) => Presenter.Left()).Filter(catcher => catcher.ElementName == "LeftBtn");
            UIEvent.onClick.AddHandler((catcher, data) => Presenter.Right()).Filter(catcher => catcher.ElementName == "RightBtn");
        }

        protected override void DoPausePanel()
        {
            mVipPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
            // do nothing
        }
    }
}
