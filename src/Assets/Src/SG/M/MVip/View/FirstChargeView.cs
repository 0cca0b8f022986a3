/*
 * Hosts the first-charge popup. Loading puts the panel prefab into Container, binds it to the
 * injected view data and has the presenter fill that data. It then registers click handlers that
 * route the claim, charge, close and item-grid buttons by element name. Pause and continue hide
 * and show the loaded panel, while enter and exit play the container's appear and disappear
 * animations.
 */
using Assets.Src.SG;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MGuide;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MVip.View
{
    class FirstChargeView : BasicPopView<FirstChargePresenter>
    {
        [Inject(false)]
        private FirstChargeViewData viewData;

        private GameObject firstChargePanel;

        /// <summary>
        /// Returns false to turn off the base view's click-to-close behaviour.
        /// </summary>
        protected override bool ClickToClose { get { return false; } }

        protected override void DoPopContinue()
        {
            this.firstChargePanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            this.firstChargePanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("vip/prefab/firstchargepanel", "FirstChargePanel", ghost, Container, true);
            // Stored so that pause and continue can toggle it; DoPopPause before loading would hit
            // a null field.
            this.firstChargePanel = ghost.AsPrefab();
            FirstChargePanel fcp = firstChargePanel.GetComponent<FirstChargePanel>();
            fcp.BindData(this.viewData);
            // Bind first, then fill: UpdateInfo writes the observable values the panel has just
            // bound to.
            Presenter.UpdateInfo();

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.GainAward();
            }).Filter((catcher) => catcher.ElementName == "GainBtn");

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.Charge();
            }).Filter((catcher) => catcher.ElementName == "ChargeBtn");

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                this.Close();
            }).Filter((catcher) => catcher.ElementName == "CloseBtn");

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                ItemGridViewData data = catcher.GetData<ItemGridViewData>();
                // RightDesc holds the award count that UpdateInfo wrote as text, and it is parsed
                // back here, e.g. "20" becomes 20L; ItemID is cast to int.
                Presenter.CheckGoods((int)data.ItemID, Convert.ToInt64((string)data.RightDesc));
            }).Filter((catcher) => catcher.ElementName == "ItemGrid");
        }

        protected override void DoUnload()
        {
        }
    }
}
