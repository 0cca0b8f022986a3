/*
 * Hosts the equipment storage panel and wires its UI events to EquipStoragePresenter. Loading
 * fetches the prefab, lets the presenter fill all three lists, then binds the view data and
 * selects the starting tab. Pause and continue hide and show the loaded panel, while enter and
 * exit animate the container.
 */
namespace Assets.Src.SG.M.MEquip.View
{
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.Event.Observable;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;

    internal class EquipStorageView : BasicPanelView<EquipStoragePresenter>
    {
        [Inject(false)]
        private EquipStorageViewData viewData;
        /// <summary>
        /// Root object of the loaded prefab; set in DoLoadPanel and needed by pause and continue
        /// afterwards.
        /// </summary>
        private GameObject equipStoragePanel;

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return this.viewData.Title;
            }
        }

        protected override void DoContinuePanel()
        {
            this.equipStoragePanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            this.equipStoragePanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(params object[] args)
        {
            yield return this.Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return this.Container.Disappear();
        }

        /// <summary>
        /// args[0] must be a boxed int giving the starting tab index.
        /// </summary>
        protected override IEnumerator<Yieldable> DoLoadPanel(params object[] args)
        {
            ResGhost ghost = base.NewResGhost();
            yield return base.ResService.LoadPrefab("equip/prefab/equipstoragepanel", "EquipStoragePanel", ghost, this.Container, true);
            this.equipStoragePanel = ghost.AsPrefab();
            // The lists are filled before BindData, so the panel shows populated grids as soon as
            // it is bound.
            this.Presenter.UpdateEquip();
            this.Presenter.UpdateChip();
            this.Presenter.UpdateMaterial();
            EquipStoragePanel component = this.equipStoragePanel.GetComponent<EquipStoragePanel>();
            component.BindData(this.viewData);
            Presenter.SelectTab((int) args[0]);
            // Tab clicks go through the presenter so the tab bar and the content page change
            // together.
            UIEvent.onTabSelected.AddHandler(delegate (UIVisualElement catcher, int index) {
                Presenter.SelectTab(index);
            }, 0, false);
            ((EventFilter<UIVisualElement>) UIEvent.onClick.AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData) {
                ItemGridViewData data = catcher.GetData<ItemGridViewData>();
                Presenter.CheckItem(data);
            }, 0, false)).Filter(catcher => catcher.ElementName == "ItemGrid");

            ((EventFilter<UIVisualElement>) UIEvent.onClick.AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData) {
                Presenter.CheckMaterial((int) catcher.GetData<CommonGoodsItemViewData>().Goods.ItemID);
            }, 0, false)).Filter(catcher => catcher.ElementName == "Icon");

            ((EventFilter<UIVisualElement>) UIEvent.onClick.AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData) {
                Presenter.Decompose();
            }, 0, false)).Filter(catcher => catcher.ElementName == "DecomposeBtn");
            yield break;
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
