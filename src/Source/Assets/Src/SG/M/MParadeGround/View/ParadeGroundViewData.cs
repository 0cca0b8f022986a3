/*
 * Sets up the parade-ground page's data on top of the shared production-building data. After
 * base.Init, which must create Title and Tabbar, it sets the localized title and adds three
 * localized tabs. Their order gives indices 0, 1 and 2, the values the presenter's SelectTab and
 * task handler use for upgrade, soldier transform and the task list.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Produce;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.System;
using FF.Event.Observable;
using FF.IOC.Injection;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MParadeGround.View
{
	/// <summary>
	/// 校场页面数据
	/// </summary>
	class ParadeGroundViewData: ProduceBuildingViewData
	{
        protected override void Init()
        {
            // Title and Tabbar are used below without being created here, so the base
            // initialization has to run first.
            base.Init();
            Title.Value = Local.Ins["PARADE_GROUND_TITLE"].To_String();
            var tabList = new List<string>()
            {
                Local.Ins["PARADE_GROUND_TAB_1"].To_String(),
                Local.Ins["PARADE_GROUND_TAB_2"].To_String(),
                Local.Ins["PARADE_GROUND_TAB_3"].To_String()
            };
            // The tab order fixes the indices: 0 upgrade, 1 soldier transform, 2 production tasks.
            foreach (var tab in tabList)
            {
                Tabbar.AddTab(tab, true);
            }
        }


    }
}
