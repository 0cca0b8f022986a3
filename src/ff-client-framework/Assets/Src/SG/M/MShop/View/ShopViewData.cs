/*
 * Holds the shop panel's view state on top of the tabbar panel data: a localized title, four
 * localized tabs and the observable goods list that the presenter refreshes.
 */
using FF.Event.Observable;
using Assets.Src.Core.Common;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MShop.View
{
	class ShopViewData: BasicTabbarPanelViewData
	{
		public ShopViewData ()
		{
			
		}
		
		protected override void Init ()
		{
			base.Init ();
			
			Title.Value = (string)Local.Ins ["SHOP_TITLE"];
			
			List<string> tabTextList = new List<string> () {
				(string)Local.Ins ["SHOP_TAB_1"],
				(string)Local.Ins ["SHOP_TAB_2"],
				(string)Local.Ins ["SHOP_TAB_3"],
				(string)Local.Ins ["SHOP_TAB_4"],
			};
			
			// Tabs are added in list order, and the selected index is later cast to ShopTabType,
			// so index 0 is SHOP_TAB_1.
			foreach (var item in tabTextList)
			{
				Tabbar.AddTab (item);
			}
			
			ShopGoodsList = NewData<ListViewData<ShopGoodsViewData>> ();
		}
    	
    	public override void SelectTab (int index)
    	{
    		Tabbar.SelectedIndex.Value = index;
    		// Content index 0 is shown for every tab, because ShopPanel binds the goods container
    		// only to the first content object; switching tabs changes the list data, not the
    		// visible content.
    		ContentVisible.Select (0);
    	}

		public ListViewData<ShopGoodsViewData> ShopGoodsList {
			get;
			private set;
		}
	}
}
