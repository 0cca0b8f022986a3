/*
 * Controls the Coliseum shop panel's lifecycle for its presenter. DoLoadPanel loads the shop
 * prefab into Container, binds the injected view data and registers UI event handlers that pass
 * tab selection, item inspection and purchase to the presenter. Enter and exit animate Container
 * in and out, while pause and continue only toggle the loaded panel object, so its state survives
 * pauses. The click handlers tell items and buy buttons apart only by element name, and both read
 * the goods ID from the data attached to the clicked element. Unload does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Object = UnityEngine.Object;
using Assets.Src.Core.Framework;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MColiseum.View.Shop
{
    class ColiseumShopView : BasicPanelView<ColiseumShopPresenter>
    {

        [Inject]
        private ColiseumShopViewData mViewData;

        private GameObject mPanel;

        /// <summary>
        /// The base panel reads the title from the view data's observable, so it follows changes to
        /// Title.Value.
        /// </summary>
        override protected ObsVal<string> PanelTitle
        {
            get
            {
                return mViewData.Title;
            }
        }

        override protected IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            // The prefab is loaded into Container through a resource ghost; mPanel is only
            // assigned after this yield completes.
            yield return ResService.LoadPrefab("coliseum/prefab/coliseumshoppanel", "ColiseumShopPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<ColiseumShopPanel>().BindData(mViewData);

            //事件监听
            UIEvent.onTabSelected.AddHandler((UIVisualElement element, int index) =>
            {
                Presenter.SelectTab(index);
            });
            // The filter limits this handler to elements named ItemGrid; the goods view data
            // attached there supplies the ItemID, which is cast to int.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.CheckGoods((int)catcher.GetData<CommonGoodsItemViewData>().ItemID);
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "ItemGrid";
            });
            // Same pattern as the item click, but for elements named OperationBtn, and it asks the
            // presenter to buy instead of inspect.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
            {
                Presenter.BuyGoods((int)catcher.GetData<CommonGoodsItemViewData>().ItemID);
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "OperationBtn";
            });
        }

        override protected void DoContinuePanel()
        {
            // Only the panel object is reactivated; no data is rebound.
            mPanel.SetActive(true);
        }

        override protected IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear();
        }

        override protected IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        override protected void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        override protected void DoUnloadPanel()
        {
            return;
        }
    }
}
