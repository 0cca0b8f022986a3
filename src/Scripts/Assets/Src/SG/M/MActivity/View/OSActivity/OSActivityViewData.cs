/*
 * Holds the observable state for the activity panel, extending a tabbar panel's view data. It
 * carries the title, time and reward texts, the day list plus a separate seventh-day entry, a
 * progress bar, a box list and award data. The view binds it to the prefab and uses Title as the
 * panel title.
 */
namespace Assets.Src.SG.M.MActivity.View.OSActivity {

	using FF.Event.Observable;
	using Assets.Src.SG.M.MCommon.ScrollView;
	using Assets.Src.SG.M.MCommon.Grid;
	using Assets.Src.SG.M.MCommon.ProgressBar;
    using Assets.Src.SG.M.MRank.Domain;
	using Assets.Src.Core.Framework;
	using Assets.Src.SG.System;

    internal class OSActivityViewData : BasicTabbarPanelViewData {
		public OSActivityViewData() : base() {}

		/// <summary>
		/// base.Init runs first because Title, which this method sets, is created by the base data.
		/// The title and reward description get fixed localized strings, while the time texts start
		/// empty.
		/// </summary>
		protected override void Init() {
			base.Init();
			this.Title.Value = "OSACTIVITY_TITLE".GetLan();
			this.StarTimeDesc = this.NewVal<string>(string.Empty);
			this.RewardEndTimeDesc = this.NewVal<string>(string.Empty);
			this.RewardDesc = this.NewVal<string>("OSACTIVITY_DESC".GetLan());
			this.DayList = this.NewData<ListViewData<OSActivityDayItemVD>>();
			this.PBarVD = this.NewData<ProgressBarViewData>();
			this.BoxList = this.NewData<ListViewData<OSActivityBoxItemViewData>>();
			this.OSActivityAward = this.NewData<OSActivityAwardViewData>();
            this.SeventhDay = this.NewData<OSActivityDayItemVD>();
		}

		/// <summary>
		/// Records the chosen tab index but calls ContentVisible.Select(0) whatever the index is,
		/// so the same content selection follows every tab.
		/// </summary>
		public override void SelectTab(int index) {
			this.Tabbar.SelectedIndex.Value = index;
			this.ContentVisible.Select(0);
		}

		public ObsVal<string> StarTimeDesc { get; private set; }

		public ObsVal<string> RewardEndTimeDesc { get; private set; }

		public ObsVal<string> RewardDesc { get; private set; }

		public ListViewData<OSActivityDayItemVD> DayList { get; private set; }

        public OSActivityDayItemVD SeventhDay { get; private set; }

		public ProgressBarViewData PBarVD { get; private set; }

		public ListViewData<OSActivityBoxItemViewData> BoxList { get; private set; }

		public OSActivityAwardViewData OSActivityAward { get; private set; }
	}
}
