/*
 * Hosts the legion create panel. Loading places the prefab, has the presenter fill the cost lists,
 * binds the panel to the injected view data, selects the starting tab and wires tab and click
 * events to presenter calls. The title comes from the view data, and pausing or continuing only
 * toggles the loaded panel.
 */
using System.Collections.Generic;
using FF.Worker;
using FF.IOC.Injection;
using UnityEngine;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MRank.Domain;
using UnityEngine.UI;
using FF.Event;
using Assets.Src.SG.System.Visual;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MCommon.ScrollView;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MEquip;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MCommon.Tabbar;



namespace Assets.Src.SG.M.MLegion.View
{
    class LegionCreateView : BasicPanelView<LegionCreatePresenter>
    {
        [Inject]
        private LegionCreateViewData viewData;


        public LegionCreateView()
        {
           
        }


        private GameObject legionCreatePanel;

 
        /// <summary>
        /// Title is set in LegionCreateViewData.Init from a localized key.
        /// </summary>
        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get { return viewData.Title; }
        }

        protected override void DoContinuePanel()
        {
            legionCreatePanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            legionCreatePanel.SetActive(false);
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
            ResGhost ghost = NewResGhost();
            yield return this.ResService.LoadPrefab("legion/prefab/legioncreatepanel", "LegionCreatePanel", ghost, Container, true);
            legionCreatePanel = ghost.AsPrefab();


            // The cost lists are filled before BindData, so the panel binds to populated rows.
            Presenter.UpdateInfo();
           

            var panel = legionCreatePanel.GetComponent<LegionCreatePanel>();
            panel.BindData(viewData);

            // args[0] must be a boxed int tab index; with the two tabs the view data creates, that
            // is 0 or 1.
            Presenter.SelectTab((int)args[0]);
            // Later tab changes go through the same SelectTab call, which keeps the tab bar and
            // the content matched.
            UIEvent.onTabSelected.AddHandler((UIVisualElement catcher, int index) =>
            {
               Presenter.SelectTab(index);
            });

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.CreateLegion();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "CreateBtn";
            });

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // NextBtn requests the ranking again; the list itself is rebuilt by the
                // presenter's rank handler.
                Presenter.GetRank();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "NextBtn";
            });


            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // catcher.Data must be the row's LegionInfoItemViewData. Its Item was set when the
                // presenter filled the list, and it is passed on to the detail pop-up.
                LegionInfoItemViewData data = (LegionInfoItemViewData)catcher.Data;
              
                Presenter.CheckLegion(data.Item);

            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "LegionInfoItem";
            });

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // Search reads the current SearchInfo text.
                Presenter.Search();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "SearchBtn";
            });

        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
