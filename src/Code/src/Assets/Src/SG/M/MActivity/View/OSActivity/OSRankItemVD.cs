/*
 * Holds the observable state of one rank entry. This covers its award description and award list,
 * the reward button text and whether a reward can be claimed. It also holds an award item id, the
 * rank record, a rank image name and a nobody flag.
 */
namespace Assets.Src.SG.M.MActivity.View.OSActivity {

	using FF.Event.Observable;
	using Assets.Src.SG.System;
    using Assets.Src.SG.M.MRank.Domain;
	using Assets.Src.SG.M.MCommon.ScrollView;
	using Assets.Src.SG.M.MCommon.Grid;
	using Assets.Src.Core.Framework;

	internal class OSRankItemVD : ViewData {
		public OSRankItemVD() : base() { }

		/// <summary>
		/// Every value starts false, empty, zero or null, except the button text. The award list is
		/// nested view data made by NewData rather than a single NewVal value.
		/// </summary>
		protected override void Init() {
			this.RankAwardDesc = this.NewVal<string>(string.Empty);
			this.AwardList = this.NewData<ListViewData<ItemGridViewData>>();
			// The button label comes from GetLan on a fixed key when Init runs, so later changes
			// to that lookup do not reach this value unless it is set again.
			this.RewardBtnText = this.NewVal<string>("OSACTIVITY_REWARD_BTN_TEXT".GetLan());
			this.CanReward = this.NewVal<bool>(false);
			this.AwardItemID = this.NewVal<int>(0);
			this.Rank = this.NewVal<RankItem>(null);
			this.RankImgName = this.NewVal<string>(string.Empty);
			this.IsNobody = this.NewVal<bool>(false);
		}

		public ObsVal<string> RankAwardDesc { get; private set; }

		public ListViewData<ItemGridViewData> AwardList { get; private set; }

		public ObsVal<string> RewardBtnText { get; private set; }

		public ObsVal<bool> CanReward { get; private set; }

		public ObsVal<int> AwardItemID { get; private set; }

		public ObsVal<RankItem> Rank { get; private set; }

		public ObsVal<string> RankImgName { get; private set; }

		public ObsVal<bool> IsNobody { get; private set; }
	}
}
