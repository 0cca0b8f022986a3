/*
 * Loads the equipment improvement prefab, binds it to the injected view data and routes the
 * panel's tab and button events to EquipImprovePresenter. Opening requires two arguments, the
 * Equip to show and the starting tab index; pausing hides the loaded panel and continuing shows it
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using FF.Event;
using FF.IOC.Injection;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.System.Visual;
using Assets.Src.Core.Framework;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MEquip.View
{
    class EquipImproveView : BasicPanelView<EquipImprovePresenter>
    {
        [Inject]
        private EquipImproveViewData viewData;
        /// <summary>
        /// The base panel shows this title, which EquipImproveViewData fills from localized text.
        /// </summary>
        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get { return viewData.Title; }
        }        
        protected override void DoContinuePanel()
        {
            equipImprovePanel.SetActive(true);
        }
        protected override void DoPausePanel()
        {
            equipImprovePanel.SetActive(false);
        }
        protected override IEnumerator<FF.Worker.Yieldable> DoEnterPanel(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);   
        }
        protected override IEnumerator<FF.Worker.Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }
        private GameObject equipImprovePanel;
        /// <summary>
        /// BindData runs before UpdateInfo so the panel is already bound when the presenter writes
        /// its first values.
        /// </summary>
        protected override IEnumerator<FF.Worker.Yieldable> DoLoadPanel(params object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("equip/prefab/equipimprovepanel", "EquipImprovePanel", ghost, Container, true);
            equipImprovePanel = ghost.AsPrefab() as GameObject;
            EquipImprovePanel panel = equipImprovePanel.GetComponent<EquipImprovePanel>();
            panel.BindData(viewData);
            // args[0] must be an Equip and args[1] a boxed int; a non-Equip args[0] becomes null
            // through the as cast, while a wrong type in args[1] throws on the cast.
            this.Presenter.UpdateInfo(args[0] as MEquip.Domain.Equip);
            this.Presenter.SelectTab((int)args[1]);
            UIEvent.onTabSelected.AddHandler((UIVisualElement catcher, int index) =>
            {
                this.Presenter.SelectTab(index);
            });          
            // Every click handler is filtered by element name, so one onClick event serves all six
            // buttons; the names must match the element names in the prefab.
            UIEvent.onClick.AddHandler((UIVisualElement catcher,PointerEventData eventData) =>
            {
                this.Presenter.StrenEquip();
            }).Filter((UIVisualElement catcher)=>{
                return catcher.ElementName=="StrenBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                this.Presenter.RuduceStrenRateMaterial();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "ReduceBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                this.Presenter.AddStrenRateMaterial();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "AddBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                this.Presenter.UpgradeStar();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "UpgradeStarBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                this.Presenter.BuyUpgradeMaterial();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "BuyBtn";
            });
            //选择强化石
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                this.Presenter.ChooseExtra();
            }).Filter((UIVisualElement catcher) =>
            {
                // ChooseExtra may clear the check box selection that UpgradeStar later reads.
                return catcher.ElementName == "CheckItem";
            });
        }
        protected override void DoUnloadPanel()
        {
        }
    }

}
