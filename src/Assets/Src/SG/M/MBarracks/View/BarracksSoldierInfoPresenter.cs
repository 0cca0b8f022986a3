/*
 * Fills the soldier info view for the soldier whose item ID is the first view argument. It copies
 * the soldier's basic fields into the view data, then builds two capacity lists, basic and other,
 * from localized '|'-separated JSON entries. Each entry in both lists is rendered against the
 * loaded soldier.
 */
using System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.Capacity;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MPlayer;
using FF.IOC.Injection;
using UnityEngine;

namespace Assets.Src.SG.M.MBarracks.View
{
  class BarracksSoldierInfoPresenter : Presenter
  {
    [Inject(false)]
    private BarracksSoldierInfoViewData mBSInfoViewData;

    [Inject(false)]
    private BarracksService mBarracksService;

    [Inject(false)]
    private PlayerService mPlayerService;

    private Soldier mSoldier;

    public BarracksSoldierInfoPresenter()
    {
    }

    #region Implementation
    public override void OnViewLoaded(object[] args)
    {
      // mSoldier must be set before UpdateCapacity, because the row callback reads it for every
      // entry.
      mSoldier = mBarracksService.GetSoldier((int)args[0]);
      mBSInfoViewData.UpdateSoldier(mSoldier);
      UpdateCapacity();
    }
    #endregion

    /// <summary>
    /// 更新容量数据
    /// </summary>
    private void UpdateCapacity()
    {
      // Each localized string is split on '|', and each piece is parsed from JSON into a
      // SimpleAttrData and cast to AttrData.
      var basicCapacityList = "BARRACKS_SOLDIER_BASIC_CAPACITY_LIST"
        .GetLan()
        .Split('|')
        .Stream()
        .Map(JsonUtility.FromJson<SimpleAttrData>)
        .Map(i => (AttrData)i).ToList();

      var otherCapacityList = "BARRACKS_SOLDIER_OTHER_CAPACITY_LIST"
        .GetLan()
        .Split('|')
        .Stream()
        .Map(JsonUtility.FromJson<SimpleAttrData>)
        .Map(i => (AttrData)i).ToList();

      mBSInfoViewData.BasicCapacityList.RefreshDataList<AttrData>
      (
        basicCapacityList,
        UpdateCamacity
      );

      mBSInfoViewData.OtherCapacityList.RefreshDataList<AttrData>
      (
        otherCapacityList,
        UpdateCamacity
      );
    }

    /// <summary>
    /// Row callback shared by both lists; it renders one capacity entry against the soldier loaded
    /// in OnViewLoaded.
    /// </summary>
    private void UpdateCamacity(CapacityVisualViewData vd, AttrData capacity)
    {
      vd.UpdateCapacity(capacity, mSoldier);
    }
  }
}
