/*
 * Implements the warehouse reserve panel screen. DoLoadPanel loads the WarehouseReservePanel
 * prefab into Container, binds it to the injected WRViewData, and registers click handlers
 * filtered by element name; each handler forwards the clicked catcher's data to a WRPresenter
 * method. Pause and continue toggle the loaded panel, enter and exit animate Container, and the
 * title comes from WRViewData.Title.
 */
using Assets.Src.SG.System;
using FF.Event.Observable;
using FF.IOC.Injection;
using UnityEngine;
using FF.Worker;
using System.Collections.Generic;
using System.Collections;
using Assets.Src.SG.System.Visual;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MWarehouseReserve.View
{
    class WRView : BasicPanelView<WRPresenter>
    {
        [Inject(false)] private WRViewData mViewData;
        /// <summary>
        /// This is set in DoLoadPanel, which must run before pause or continue.
        /// </summary>
        private GameObject warehouseReservePanel;

        protected override ObsVal<string> PanelTitle { get { return mViewData.Title; } }

        protected override void DoContinuePanel()
        {
            warehouseReservePanel.SetActive(true);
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
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("warehousereserve/prefab/warehousereservepanel",
                "WarehouseReservePanel", ghost, Container, true);
            this.warehouseReservePanel = ghost.AsPrefab();
            this.warehouseReservePanel.GetComponent<WarehouseReservePanel>()
                .BindData(mViewData);

            // Clicks on elements named InfoBtn open the tip popup for the row whose WRItemViewData
            // WarehouseReserveItem stored on that catcher.
            UIEvent.onClick.AddHandler((catcher,data)=>
            {
                Presenter.OpenWRTip(catcher.GetData<WRItemViewData>());
            }).Filter(catcher => catcher.ElementName == "InfoBtn");

            // Clicks on AddBtn pass the row's current Resource to the goods-use view.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.OpenWRGoodsUse(catcher.GetData<WRItemViewData>().Resource.Value);
            }).Filter(catcher => catcher.ElementName == "AddBtn");

            // Clicks on ItemGrid pass the icon's ItemGridViewData to the common tips view.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.OpenCommonTipsView(catcher.GetData<ItemGridViewData>());
            }).Filter(catcher => catcher.ElementName == "ItemGrid");
        }

        protected override void DoPausePanel()
        {
            warehouseReservePanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {

        }
    }

}
