/*
 * Holds the observable state for the legion shop panel: title, two-tab bar, goods list and donate
 * text. Init creates all of them after base.Init.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.System;
using FF.Event.Observable;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MLegion.View
{
	internal class LegionShopViewData : BasicPanelViewData
	{
		public ObsVal<string> Donate { get; private set; }
		/// <summary>
		/// ShopType is a plain, non-observable property. LegionShopPresenter uses it to choose
		/// which shop to draw and buy from.
		/// </summary>
		public ShopType ShopType { get; set; }
		public TabbarViewData Tabbar { get; private set; }
		public ListViewData<CommonGoodsItemViewData> goodsItemList { get; private set; }

		protected override void Init()
		{
			base.Init();
			this.Title = this.NewVal((string)Local.Ins["LEGION_LEGIONSHOPVIEW_TITLE"]);
			Tabbar = this.NewData<TabbarViewData>();
			// Tab order matters: SelectTab maps index 0 to the personal shop.
			List<string> tabs = new List<string> {
				(string)Local.Ins["LEGION_LEGIONSHOPVIEW_TAB_1"],
				(string)Local.Ins["LEGION_LEGIONSHOPVIEW_TAB_2"]
			};
			foreach (var tab in tabs)
			{
				Tabbar.AddTab(tab);
			}
			this.goodsItemList = this.NewData<ListViewData<CommonGoodsItemViewData>>();
			Donate = this.NewVal(string.Empty);
		}
	}
}
