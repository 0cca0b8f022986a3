/*
 * Holds the observable state for the four-tab legion panel: tab bar, tab content visibility, the
 * info and function containers, the searchable legion list and the mail list. Init builds all of
 * them after base.Init.
 */
using System.Collections.Generic;
using Assets.Src.Core;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MLegion.View
{
	internal class LegionViewData : BasicPanelViewData
	{
		public TabbarViewData Tabbar { get; private set; }
		public TabbarContentViewData ContentVisible { get; private set; }
		/// <summary>
		/// 信息数据
		/// </summary>
		/// <value>The info.</value>
		public LegionInfoContainerViewData Info { get; private set; }
		/// <summary>
		/// 功能数据
		/// </summary>
		/// <value>The func.</value>
		public LegionFuncContainerViewData Func { get; private set; }
		/// <summary>
		/// 军团列表数据
		/// </summary>
		/// <value>The info item list.</value>
		public ListViewData<LegionInfoItemViewData> LegionInfoItemList { get; private set; }
		/// <summary>
		/// 搜索军团信息
		/// </summary>
		/// <value>The search info.</value>
		public ObsVal<string> SearchInfo { get; private set; }
		/// <summary>
		/// 是否可以继续搜索
		/// </summary>
		/// <value>The show next.</value>
		public ObsVal<bool> ShowNext { get; private set; }
		/// <summary>
		/// 邮件列表数据
		/// </summary>
		/// <value>The mail list.</value>
		public ListViewData<MailInfoViewData> MailList { get; private set; }

		protected override void Init()
		{
			base.Init();
			// Title is written through Value, so this line expects Title to already exist when it
			// runs; LegionShopViewData instead creates its Title with NewVal.
			Title.Value = (string)Local.Ins["LEGION_INFO_TITLE"];
			Tabbar = this.NewData<TabbarViewData>();
			// List order sets the tab indices that LegionView passes to LegionPresenter.SelectTab.
			List<string> tabs = new List<string> {
				(string)Local.Ins["LEGION_LEGIONVIEW_TAB_1"],
				(string)Local.Ins["LEGION_LEGIONVIEW_TAB_2"],
				(string)Local.Ins["LEGION_LEGIONVIEW_TAB_3"],
				(string)Local.Ins["LEGION_LEGIONVIEW_TAB_4"]
			};
			foreach (var tab in tabs)
			{
				Tabbar.AddTab(tab);
			}
			ContentVisible = this.NewData<TabbarContentViewData>();
			LegionInfoItemList = this.NewData<ListViewData<LegionInfoItemViewData>>();
			// The search field starts with a localized prompt string.
			SearchInfo = this.NewVal((string)Local.Ins["LEGION_LEGIONLISTVIEW_SEARCH_INFO"]);
			// The "can continue searching" flag starts false until something sets it.
			ShowNext = this.NewVal(false);
			Info = this.NewData<LegionInfoContainerViewData>();
			Func = this.NewData<LegionFuncContainerViewData>();
			MailList = this.NewData<ListViewData<MailInfoViewData>>();
		}
	}
}
