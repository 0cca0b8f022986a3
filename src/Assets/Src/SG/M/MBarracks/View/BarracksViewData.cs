/*
 * Barracks building view data: after the base produce-building setup, it sets the localized title
 * and adds three localized tabs.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Produce.View;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MBarracks.View
{
  class BarracksViewData : ProduceBuildingViewData
  {
    public BarracksViewData()
    {
    }

    #region Implementation
    protected override void Init()
    {
      // The base Init runs first so that Title and Tabbar exist before they are used here.
      base.Init();
      this.Title.Value = (String)Local.Ins["BARRACKS_TITLE"];
      List<string> tabs = new List<string>()
      {
        (String)Local.Ins["BARRACKS_TAB_1"],
        (String)Local.Ins["BARRACKS_TAB_2"],
        (String)Local.Ins["BARRACKS_TAB_3"]
      };
      tabs.ForEach(i => this.Tabbar.AddTab(i, true));
    }
    #endregion
  }
}
