/*
 * Panel view data: after the base Init it sets the localized title and creates the chapter list
 * that the presenter refills, plus the remaining-times text.
 */
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MLegionCampaign.View
{
	internal class LegionCampaignViewData : BasicPanelViewData
	{
		protected override void Init()
		{
			base.Init();
			base.Title.Value = "LEGIONCAMPAIGN_LEGIONCAMPAIGNVIEW_TITLE".GetLan();
			this.LevelItemList = base.NewData<ListViewData<LegCamChapterItemViewData>>();
			this.RemainTimesText = base.NewVal<string>(string.Empty);
		}
		public ListViewData<LegCamChapterItemViewData> LevelItemList
		{
			get;
			private set;
		}
		public ObsVal<string> RemainTimesText
		{
			get;
			private set;
		}
	}
}
