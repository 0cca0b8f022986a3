/*
 * Hosts the capital war overview screen. Loading puts the prefab into the container, asks the
 * presenter to fill the data, and binds CapitalWarPanel. It then routes clicks: InfoBtn opens the
 * localized description, CityItem opens a city by item id, and OperationBtn hands the row's data
 * to the presenter. Pause and continue toggle the prefab's visibility.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MCapitalWar.View
{
    class CapitalWarView : BasicPanelView<CapitalWarPresenter>
    {
        [Inject(false)]
        private CapitalWarViewData viewData;

        /// <summary>
        /// Null until DoLoadPanel has finished; the other panel methods assume it is set.
        /// </summary>
        private GameObject capitalWarPanel;

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return viewData.Title;
            }
        }
        protected override void DoContinuePanel()
        {
            capitalWarPanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            capitalWarPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            capitalWarPanel.SetActive(true);
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("capitalwar/prefab/capitalwarpanel", "CapitalWarPanel", ghost, Container);
            capitalWarPanel = ghost.AsPrefab();
            // The presenter fills the view data before the panel binds to it.
            Presenter.UpdateInfo();
            var panel = capitalWarPanel.GetComponent<CapitalWarPanel>();
            panel.BindData(viewData);
            UIEvent.onClick.AddHandler((catcher, data) =>
                {
                    ViewFacade.OpenCommonSADesc((string)Local.Ins["CAPITAL_WAR_VIEW_INFO"]);
                }).Filter(catcher => catcher.ElementName == "InfoBtn");
            UIEvent.onClick.AddHandler((catcher, data) =>
                {
                    // Reads the row data that CapitalInfoItem.BindData attached to the catcher;
                    // ItemID is cast to int for CheckCity.
                    var itemID = catcher.GetData<CapitalItemViewData>().ItemID;
                    Presenter.CheckCity((int)itemID);
                }).Filter(catcher => catcher.ElementName == "CityItem");
            UIEvent.onClick.AddHandler((catcher, data) =>
                {
                    // Passes the whole row, so the presenter decides the operation from the row's
                    // own data.
                    Presenter.DoOperation(catcher.GetData<CapitalItemViewData>());
                }).Filter(catcher => catcher.ElementName == "OperationBtn");
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
