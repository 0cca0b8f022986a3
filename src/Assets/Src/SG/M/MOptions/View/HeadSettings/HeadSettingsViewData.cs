/*
 * Extends the tabbed panel state for head settings with localized confirm and preview texts, two
 * tabs and two selection trees: the plain head groups and the pendant selector. Init calls
 * base.Init first because it then sets Title and adds tabs to Tabbar, both of which come from the
 * base.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MOptions.View.HeadSettings
{
	internal class HeadSettingsViewData : BasicTabbarPanelViewData
	{
		public HeadSettingsViewData()
		{
		}

		protected override void Init()
		{
			base.Init();
			this.Title.Value = (string)Core.Common.Local.Ins["HEAD_SETTINGS_TITLE"];
			this.SureBtnText = this.NewVal((string)Core.Common.Local.Ins["HEAD_SURE_BTN_TEXT"]);
			this.PreviewHeadDescText = this.NewVal((string)Core.Common.Local.Ins["HEAD_PENDANT_PREVIEW_DESC"]);
            List<string> tabbarList = new List<string> {
				(string)Core.Common.Local.Ins["HEAD_SETTINGS_TAB_1"],
				(string)Core.Common.Local.Ins["HEAD_SETTINGS_TAB_2"]
			};
			// Tabs are added in this order, and HeadSettingsPresenter turns the tab index into a
			// HeadType, so reordering them changes which tree a tab shows.
			foreach (string text in tabbarList)
			{
				this.Tabbar.AddTab(text, true);
			}
			this.HeadSelectGroup = this.NewData<ListViewData<HeadGroupViewData>>();
			this.HeadPendantSelect = this.NewData<HeadPendantSelectVD>();
		}

		public FF.Event.Observable.ObsVal<string> SureBtnText { get; private set; }
		public FF.Event.Observable.ObsVal<string> PreviewHeadDescText { get; private set; }
		public ListViewData<HeadGroupViewData> HeadSelectGroup { get; private set; }
		public HeadPendantSelectVD HeadPendantSelect { get; private set; }

		public void UpdateHeadSelectGroup(global::System.Action<HeadGroupViewData, HeadClassify> updateAction)
		{
			// The source list always holds NORMAL then VIP, which gives one group per classify.
			this.HeadSelectGroup.RefreshDataList(new List<HeadClassify>{
				HeadClassify.NORMAL,
				HeadClassify.VIP
			}, updateAction);
		}
	}
}
