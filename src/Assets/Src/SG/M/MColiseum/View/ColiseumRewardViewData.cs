/*
 * Holds the reward panel's observable state, all set by the reward presenter: period rank and
 * description texts, a claim flag that starts false, and a list of rank tiers, each with its own
 * award grid.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MColiseum.View.Reward {
	/// <summary>ViewData for `ColiseumRewardView`.</summary>
	class ColiseumRewardViewData:BasicPanelViewData {
        public ColiseumRewardViewData() {
        }
		
		protected override void Init ()
		{
			base.Init ();
			// Title is created by the base Init, so base.Init has to run before its value is set.
			Title.Value = "COLISEUM_REWARD_VIEW_TITLE".GetLan ();
            PeriodRank = NewVal<string>(string.Empty);
            Desc = NewVal<string>(string.Empty);
            CanGain = NewVal<bool>(false);
            AwardList = NewData<ListViewData<ColiseumRankRewardViewData>>();
		}

        public FF.Event.Observable.ObsVal<string> PeriodRank {
            get;
            private set;
        }

        public FF.Event.Observable.ObsVal<string> Desc {
            get;
            private set;
        }
        
        public FF.Event.Observable.ObsVal<bool> CanGain {
            get;
            private set;
        }
        
        public ListViewData<ColiseumRankRewardViewData> AwardList {
            get;
            private set;
        }
    }
}
