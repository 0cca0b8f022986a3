/*
 * Shows a pop-up for confirming soldier production. On load it instantiates the produce panel
 * prefab under Container and binds the injected view data to that panel's BarracksProducePanel
 * component. It then routes clicks to the presenter according to the name of the clicked element.
 * Pause and continue only hide and show the loaded panel, so both depend on DoPopLoad having
 * assigned it first.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Produce;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using DG.Tweening;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MBarracks.View
{
  class BarracksProduceView : BasicPopView<BarracksProducePresenter>
  {
    /// <summary>
    /// Supplied by injection rather than built here; this same instance is handed to the panel
    /// component in DoPopLoad.
    /// </summary>
    [Inject(false)]
    private ProduceViewData mViewData;

    private GameObject barracksProducePanel;

    public BarracksProduceView()
    {
    }

    #region Implementation
    protected override void DoPopContinue()
    {
      barracksProducePanel.SetActive(true);
    }

    protected override IEnumerator<Yieldable> DoEnter(object[] args)
    {
      yield return Container.Appear(AppearType.NONE);
    }

    protected override IEnumerator<Yieldable> DoExit()
    {
      yield return Container.Disappear();
    }

    protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
    {
      var ghost = NewResGhost();
      // The load is yielded so that the ghost holds the instantiated prefab before AsPrefab reads
      // it on the next line.
      yield return ResService.LoadPrefab("barracks/prefab/barracksproducepanel", "BarracksProducePanel", ghost, Container);
      barracksProducePanel = ghost.AsPrefab();
      barracksProducePanel.GetComponent<BarracksProducePanel>().BindData(mViewData);

      // Each handler receives every click and relies on its Filter to act only when the clicked
      // element has the matching name.
      UIEvent.onClick.AddHandler(delegate
      {
        Close();
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "CloseBtn");

      UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
      {
        // The item ID comes from the ProduceViewData attached to the clicked info button, not from
        // mViewData.
        Presenter.OpenSoldierInfo(catcher.GetData<ProduceViewData>().ItemID);
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "InfoBtn");

      UIEvent.onClick.AddHandler(delegate
      {
        // Produce is called before Close, so the request is issued while the pop-up is still open.
        Presenter.Produce();
        Close();
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "SureBtn");

      UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
      {
        // The ID passed to the tips pop-up comes from the clicked grid cell's own
        // ItemGridViewData.
        Presenter.OpenCommonTips(catcher.GetData<ItemGridViewData>().ItemID.Value);
      }).Filter((UIVisualElement catcher) => catcher.ElementName == "ItemGrid");
    }

    protected override void DoPopPause()
    {
      // Hides the panel rather than destroying it, so DoPopContinue can show the same instance
      // again without reloading.
      barracksProducePanel.SetActive(false);
    }

    protected override void DoUnload()
    {
    }
    #endregion
  }
}
