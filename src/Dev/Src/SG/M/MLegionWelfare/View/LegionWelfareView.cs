/*
 * Loads the legion welfare panel prefab into the container and binds it to the injected view data,
 * the same instance the presenter updates. It then applies the starting tab from the first open
 * argument and wires UI events to the presenter. Every click handler sits on the shared onClick
 * event and is filtered by the clicked element's name, so each button name reaches exactly one
 * action. Pause and continue toggle the loaded panel. Enter and exit run the container's appear
 * and disappear.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    internal class LegionWelfareView : BasicPanelView<LegionWelfarePresenter>
    {

        [Inject]
        private LegionWelfareViewData mLWVD;

        /// <summary>
        /// Returns the view data's Title observable, which LegionWelfareViewData.Init fills with
        /// the localized title.
        /// </summary>
        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get
            {
                return mLWVD.Title;
            }
        }

        #region 私有变量
        /// <summary>
        /// Assigned only in DoLoadPanel, so pausing or continuing before the load finishes would
        /// dereference null.
        /// </summary>
        private GameObject legionWelfarePanel;
        #endregion

        #region 内部方法
        protected override void DoContinuePanel() 
        {
            legionWelfarePanel.SetActive(true);
        }

        protected override void DoPausePanel() 
        {
            legionWelfarePanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(params object[] args)
        {
            ResGhost ghost = NewResGhost();
            // The yield waits for the prefab to load under Container before ghost.AsPrefab reads
            // it.
            yield return ResService.LoadPrefab("legionwelfare/prefab/legionwelfarepanel", "LegionWelfarePanel", ghost, Container, true);
            legionWelfarePanel = ghost.AsPrefab();
            // The panel and the presenter share this single mLWVD instance, so the presenter's
            // updates show up in the panel.
            legionWelfarePanel.GetComponent<LegionWelfarePanel>().BindData(mLWVD);

            // args[0] must be a boxed int tab index. No argument throws IndexOutOfRangeException,
            // and any other type throws InvalidCastException.
            Presenter.SelectTab((int)args[0]);
            // This handler has no filter, so every tab selection event is passed to SelectTab.
            UIEvent.onTabSelected.AddHandler((UIVisualElement catcher, int index) =>
            {
                Presenter.SelectTab(index);
            }
            );
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
            {
                Presenter.CheckDailyWelfare();
            }
            ).Filter(catcher =>
            {
                return catcher.ElementName == "CheckBtn";
            }
            );
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.GainDailyWelfare();
            }
            ).Filter(catcher =>
            {
                return catcher.ElementName == "GainBtn";
            }
            );
            // The row's item ID comes from the data the presenter set in UpdateBattleWelfare.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.Allocation((int)catcher.GetData<CommonGoodsItemViewData>().ItemID);
            }
            ).Filter(catcher =>
            {
                return catcher.ElementName == "OperationBtn";
            }
            );
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.CheckAllocationDetail();
            }
            ).Filter(catcher =>
            {
                return catcher.ElementName == "DetailBtn";
            }
            );
            // The info button opens the active welfare description directly instead of going
            // through the presenter.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
            {
                ViewFacade.OpenDesc(Local.Ins["LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_INFO"]);
            }
            ).Filter(catcher =>
            {
                return catcher.ElementName == "InfoBtn";
            }
            );
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.CheckActiveRank();
            }
            ).Filter(catcher =>
            {
                return catcher.ElementName == "ActiveBtn";
            }
            );
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.GainActiveAward();
            }
            ).Filter(catcher =>
            {
                return catcher.ElementName == "GainActiveBtn";
            }
            );
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.Collect();
            }
            ).Filter(catcher =>
            {
                return catcher.ElementName == "CollectBtn";
            }
            );
        }

        protected override void DoUnloadPanel()
        {
        }
        #endregion
    }
}
