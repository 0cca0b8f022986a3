/*
 * Panel view for the player's packages. It loads the packages prefab, binds PackagesViewData to
 * the panel component, and turns UI events into presenter calls. A tab selection switches the
 * listed space type, the operation button of a row uses that goods, and the row icon opens its
 * tips. The panel title is read from the view data.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MPackages.View;
using UnityEngine;
using FF.Worker;
using FF.Event;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using FF.IOC.Injection;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MPackages.Domain;
using UnityEngine.EventSystems;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPackages.View
{
    internal class PackagesView
        : BasicPanelView<PackagesPresenter>
    {
        [Inject]
        private PackagesViewData data;

        private GameObject packagesPanel;

        #region PanelView Overrides
        protected override ObsVal<string> PanelTitle
        {
            // The base panel shows this observable as its title.
            get { return data.Title; }
        }

        protected override void DoUnloadPanel()
        {
        }

        protected override void DoPausePanel()
        {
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

            yield return ResService.LoadPrefab(
                "packages/prefab/packagespanel",
                "PackagesPanel",
                ghost,
                Container, true);

            packagesPanel = ghost.AsPrefab();
            PackagesPanel panel = packagesPanel.GetComponent<PackagesPanel>();
            // Binding before wiring events ensures clicked elements carry CommonGoodsItemViewData.
            panel.BindData(data);

            UIEvent.onTabSelected
                .AddHandler(delegate (UIVisualElement catcher, int index)
                {
                    // The tab index is passed through unchanged; the presenter maps it to a
                    // GoodsSpaceType.
                    Presenter.SelectTab(index);
                });

            UIEvent.onClick
                .AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData)
                {
                    // The item ID comes from the row data that the presenter filled in
                    // UpdateGoods.
                    Presenter.UseGoods(
                         (int)catcher
                            .GetData<CommonGoodsItemViewData>()
                            .ItemID);
                })
                .Filter(delegate (UIVisualElement catcher)
                {
                    return catcher.ElementName == "OperationBtn";
                });


            UIEvent.onClick
                .AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData)
                {
                    Presenter.CheckGoods(
                         (int)catcher
                            .GetData<CommonGoodsItemViewData>()
                            .ItemID);
                })
                .Filter(delegate (UIVisualElement catcher)
                {
                    // A click on the row icon shows tips with the held count instead of using the
                    // goods.
                    return catcher.ElementName == "Icon";
                });

        }

        protected override void DoContinuePanel()
        {
        }
        #endregion
    }
}
