/*
 * Displays soldier details as a pop-up. DoPopLoad instantiates the soldier-info panel prefab under
 * Container and binds the injected view data to its BarracksSoldierInfoPanel component. No click
 * handlers are registered here. Pause and continue only hide and show the loaded panel, which
 * DoPopLoad must have assigned first.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MBarracks.View
{
  class BarracksSoldierInfoView : BasicPopView<BarracksSoldierInfoPresenter>
  {
    [Inject(false)]
    private BarracksSoldierInfoViewData mBSInfoViewData;

    private GameObject barracksSoldierInfoPanel;

    public BarracksSoldierInfoView()
    {
    }

    #region Implementation
    protected override void DoPopContinue()
    {
      barracksSoldierInfoPanel.SetActive(true);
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
      // Yielding waits for the load, so AsPrefab below has an instance to return.
      yield return ResService.LoadPrefab("barracks/prefab/barrackssoldierinfopanel", "BarracksSoldierInfoPanel", ghost, Container);
      barracksSoldierInfoPanel = ghost.AsPrefab();
      barracksSoldierInfoPanel.GetComponent<BarracksSoldierInfoPanel>().BindData(mBSInfoViewData);
    }

    protected override void DoPopPause()
    {
      // The panel is only deactivated, and DoPopContinue reactivates the same instance.
      barracksSoldierInfoPanel.SetActive(false);
    }

    protected override void DoUnload()
    {
    }
    #endregion
  }
}
