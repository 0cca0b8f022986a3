/*
 * Observable state for the rank screen. Init reads the title and the rank, level and name column
 * tips from localized text once. Every other text starts empty, the rank type starts at
 * PLAYER_POWER_RANK and the next button starts hidden. It also creates the reset-scroll signal and
 * the tab and row lists.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
namespace Assets.Src.SG.M.MRank.View {
	using SG.System;
	using Server.Enum;
	using FF.Event.Observable;

	internal class RankViewData : BasicPanelViewData {

		protected override void Init() {
			// Runs first so the base data, including Title, exists before it is assigned.
			base.Init();
			this.Title.Value = Core.Common.Local.Ins["RANK_VIEW_TITLE"];
			RankType = NewVal(SGRankType.PLAYER_POWER_RANK);
			RankTitle = NewVal(string.Empty);
			MyRankText = NewVal(string.Empty);
			LevelText = NewVal(string.Empty);
			RankTypeText = NewVal(string.Empty);
			RankTip = NewVal((string)Core.Common.Local.Ins["RANK_VIEW_RANK_TIP"]);
			LevelTip = NewVal((string)Core.Common.Local.Ins["RANK_VIEW_LEVEL_TIP"]);
			NameTip = NewVal((string)Core.Common.Local.Ins["RANK_VIEW_NAME_TIP"]);
			RankTypeTip = NewVal(string.Empty);
			ShowNextRankText = NewVal(string.Empty);
			ShowNextRankBtn = NewVal(false);
			ResetRank = NewSignal<bool>();
			TabList = NewData<ListViewData<RankTabViewData>>();
			RankItemList = NewData<ListViewData<RankItemViewData>>();
		}

		public ObsVal<SGRankType> RankType { get; private set; }
		public ObsVal<string> RankTitle { get; private set; }
		public ObsVal<string> MyRankText { get; private set; }
		public ObsVal<string> LevelText { get; private set; }
		public ObsVal<string> RankTypeText { get; private set; }
		public ObsVal<string> RankTip { get; private set; }
		public ObsVal<string> LevelTip { get; private set; }
		public ObsVal<string> NameTip { get; private set; }
		public ObsVal<string> RankTypeTip { get; private set; }
		public ObsVal<string> ShowNextRankText { get; private set; }
		public ObsVal<bool> ShowNextRankBtn { get; private set; }
		
		/// <summary>
		/// Triggered to scroll the rank list back to the top; RankPanel's handler ignores the bool
		/// payload.
		/// </summary>
		public ObsSignal<bool> ResetRank { get; private set; }
		public ListViewData<RankTabViewData> TabList { get; private set; }
		public ListViewData<RankItemViewData> RankItemList { get; private set; }
	}
}
