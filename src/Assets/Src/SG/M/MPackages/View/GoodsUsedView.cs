/*
 * Popup that loads the goods-use prefab into its container and binds GoodsUsedViewData to the
 * panel component. It then hands the Goods from args[0] to the presenter and wires two buttons:
 * UseBtn sends the selected amount through the presenter, and CloseBtn closes the popup. Pausing
 * and continuing the popup hides and shows the loaded panel.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MPackages.View
{
    internal class GoodsUsedView
        : BasicPopView<GoodsUsedPresenter>
    {
        [Inject]
        private GoodsUsedViewData viewData;

        private GameObject goodsUsedPanel;


        /// <summary>
        /// Returns false to turn off the base view's click-to-close, leaving the shown button
        /// handlers to close the popup.
        /// </summary>
        protected override bool ClickToClose
        {
            get { return false; }
        }

        protected override void DoPopContinue()
        {
            // The panel exists only after DoPopLoad has run.
            goodsUsedPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            goodsUsedPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        #region Asset Managment

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();

            yield return ResService.LoadPrefab(
                "packages/prefab/goodsusedpanel",
                "GoodsUsedPanel",
                ghost,
                Container, true);

            // The panel must be bound before UpdateGoods writes into the shared view data.
            goodsUsedPanel = ghost.AsPrefab();
            GoodsUsedPanel controller = goodsUsedPanel.GetComponent<GoodsUsedPanel>();
            controller.BindData(viewData);
            // args[0] must be a Goods; any other type throws InvalidCastException here.
            Presenter.UpdateGoods((Domain.Goods)(args[0]));

            UIEvent.onClick
                .AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData)
                {
                    // The item ID comes from the Icon data bound to the clicked element, which
                    // UpdateGoods set through SetItemID.
                    int itemID = (int)catcher.GetData<GoodsUsedViewData>().Icon.ItemID;
                    Presenter.UseGoods(itemID);
                })
                .Filter(delegate (UIVisualElement catcher)
                {
                    // The filter limits this handler to clicks on the element named UseBtn.
                    return catcher.ElementName == "UseBtn";
                });

            UIEvent.onClick
                .AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData)
                {
                    Close();
                })
                .Filter(delegate (UIVisualElement catcher)
                {
                    return catcher.ElementName == "CloseBtn";
                });

        }

        protected override void DoUnload()
        {
        }
        #endregion
    }
}
