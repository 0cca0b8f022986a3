/*
 * Builds the data behind the backpack main page. Init sets a localized title, creates the tab bar
 * data and adds four localized tabs in order, then creates an empty goods list for the panel's
 * scroll view. Because base.Init runs first, anything the base panel data sets up exists before
 * these members are added.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MPackages.View
{
	/// <summary>
	/// 背包主页面数据
	/// </summary>
	class PackagesViewData : BasicPanelViewData
	{
        protected override void Init()
        {
            base.Init();
            // The title is created as a new observable value here, holding the localized text from
            // the start.
            Title = this.NewVal<string>(Local.Ins["PACKAGES_PACKAGESVIEW_TITLE"].To_String());
            Tabbar = this.NewData<TabbarViewData>();
            var tabList = new List<string>()
            {
                Local.Ins["PACKAGES_PACKAGESVIEW_TAB_1"].To_String(),
                Local.Ins["PACKAGES_PACKAGESVIEW_TAB_2"].To_String(),
                Local.Ins["PACKAGES_PACKAGESVIEW_TAB_3"].To_String(),
                Local.Ins["PACKAGES_PACKAGESVIEW_TAB_4"].To_String()
            };
            // Tabs are added in list order, so the tab index a handler receives matches the
            // position in this list, from 0 to 3.
            foreach (var tab in tabList)
            {
                Tabbar.AddTab(tab, true);
            }
            // The list starts empty; its DataList is what PackagesPanel hands to the scroll view.
            goodsItemList = this.NewData<ListViewData<CommonGoodsItemViewData>>();
        }

        /// <summary>
        /// 页面签数据
        /// </summary>
        public TabbarViewData Tabbar { get; private set; }
        public ListViewData<CommonGoodsItemViewData> goodsItemList { get; private set; }
	}


}
