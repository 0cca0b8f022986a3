/*
 * Drives the barracks building panel. DoLoadPanel instantiates the panel prefab, binds the
 * injected BarracksViewData to its ProduceBuildingPanel component, selects the starting tab from
 * the load arguments, and wires tab and click events to presenter calls. Clicks are told apart by
 * element name, and most handlers read their payload from the data attached to the clicked
 * element. The title comes from the view data. Pause and continue only toggle the loaded panel's
 * active state.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using DG.Tweening;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MBarracks.View
{
  class BarracksView : BasicPanelView<BarracksPresenter>
  {
    [Inject(false)]
    private BarracksViewData mViewData;

    private GameObject barracksPanel;

    public BarracksView()
    {
    }

    #region Implementation
    /// <summary>
    /// Returns the view data's Title object as is, so reading this needs mViewData to have been
    /// injected.
    /// </summary>
    protected override ObsVal<string> PanelTitle
    {
      get
      {
        return mViewData.Title;
      }
    }

    protected override void DoContinuePanel()
    {
      barracksPanel.SetActive(true);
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
      var ghost = NewResGhost();
      // Yielding waits for the prefab to load, so AsPrefab on the next line has an instance to
      // return.
      yield return ResService.LoadPrefab("barracks/prefab/barrackspanel", "BarracksPanel", ghost, Container);
      barracksPanel = ghost.AsPrefab();
      barracksPanel.GetComponent<ProduceBuildingPanel>().BindData(mViewData);
      // The starting tab is cast from args[1], so callers must pass at least two arguments with an
      // int second; for example, args {x, 2} opens tab 2. This first selection happens before the
      // tab handler below is registered.
      Presenter.SelectTab((int)args[1]);

      // Later tab changes from the UI go through the same SelectTab call as the initial selection.
      UIEvent.onTabSelected.AddHandler((UIVisualElement catcher, int index) =>
      {
        Presenter.SelectTab(index);
      });

      UIEvent.onClick.AddHandler(delegate
      {
        // Upgrade's result is started with RunAsJob instead of being yielded, so the click handler
        // returns at once.
        Presenter.Upgrade().RunAsJob();
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "UpgradeBtn");

      UIEvent.onClick.AddHandler(delegate
      {
        Presenter.SyceeUpgrade();
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "GoldUpgradeBtn");

      // Produce, cancel and speed-up act on the data bound to the clicked button, so each list
      // entry's button carries its own item or task.
      UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
      {
        Presenter.ProduceSoldier(catcher.GetData<ProductionItemViewData>());
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "ProduceBtn");

      UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
      {
        Presenter.CancelProduce(catcher.GetData<ProducerTaskViewData>());
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "CancelBtn");

      UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
      {
        Presenter.SpeedUpProduce(catcher.GetData<ProducerTaskViewData>());
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "SpeedUpBtn");

      UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
      {
        // Unlike the task handlers above, this one targets the building taken from the button's
        // BuildingSingleUpgradeVD.
        Presenter.OpenUpgradeSpeedUp(catcher.GetData<BuildingSingleUpgradeVD>().Building.Value);
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "UpgradeSpeedUpBtn");

      UIEvent.onClick.AddHandler(delegate
      {
        Presenter.OpenImperialCity();
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "OpenBuildingBtn");

      UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
      {
        // The resource model passed on comes from the DemandResultViewData attached to the clicked
        // button.
        Presenter.OpenCommonMoreGoodsUsed(catcher.GetData<DemandResultViewData>().ResModel);
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "GoodsUsedBtn");

      UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
      {
        Presenter.OpenCommonTips(catcher.GetData<ItemGridViewData>().ItemID.Value);
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "ItemGrid");
    }

    protected override void DoPausePanel()
    {
      // Hides the panel without unloading it, and DoContinuePanel reactivates the same instance.
      barracksPanel.SetActive(false);
    }

    protected override void DoUnloadPanel()
    {
    }
    #endregion
  }
}
