/*
 * Popup view for the goods-used list. DoPopLoad loads the panel prefab into Container, binds it to
 * the injected view data and registers three click handlers filtered by element name. CloseBtn
 * closes the popup, OperationBtn uses the clicked entry's goods, and Operation1Btn starts buying
 * it. Pause and continue hide and show the panel, while enter and exit run the container's appear
 * and disappear.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.System;
using UnityEngine;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MShop;

namespace Assets.Src.SG.M.MCommon.GoodsUsed.View
{
    class MoreGoodsUsedView : BasicPopView<MoreGoodsUsedPresenter>
    {
        [Inject]
        MoreGoodsUsedViewData mMoreGoodsUsedVD;

        private GameObject mMoreGoodsUsedPanel;

        public MoreGoodsUsedView()
        {

        }

        protected override void DoPopContinue()
        {
            mMoreGoodsUsedPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(Assets.Src.SG.System.Visual.AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var ghost = NewResGhost();
            // The ghost is read with AsPrefab only after the load has been yielded on.
            yield return ResService.LoadPrefab("common/prefab/goodsuesed/moregoodsusedpanel", "MoreGoodsUsedPanel", ghost, Container);

            mMoreGoodsUsedPanel = ghost.AsPrefab();

            mMoreGoodsUsedPanel.GetComponent<MoreGoodsUsedPanel>().BindData(mMoreGoodsUsedVD);

            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(() =>
            {
                Close();
            })).Filter(catcher =>
            {
                return catcher.ElementName == "CloseBtn";
            });

            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(
                (UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data) =>
                {
                    // The clicked element carries its CommonShopGoodsItemViewData, whose ItemID is
                    // the shop goods ID set by the presenter.
                    Presenter.UseGoods((int)catcher.GetData<CommonShopGoodsItemViewData>().ItemID);
                })).Filter(catcher =>
            {
                return catcher.ElementName == "OperationBtn";
            });

            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(
                (UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data) =>
                {
                    // Buying goes through the presenter's confirm box instead of buying directly.
                    Presenter.BuyUseGoods((int)catcher.GetData<CommonShopGoodsItemViewData>().ItemID);
                })).Filter(catcher =>
                {
                    return catcher.ElementName == "Operation1Btn";
                });
        }

        /// <summary>
        /// Pause and continue toggle the panel object set in DoPopLoad, which must have run first.
        /// </summary>
        protected override void DoPopPause()
        {
            mMoreGoodsUsedPanel.SetActive(false);
        }

        protected override void DoUnload()
        {

        }
    }
}
