/*
 * Holds one reward tier for the coliseum reward list: an observable title, empty until set, and a
 * nested list of award grid cells that the reward presenter fills.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MColiseum.View.Reward {
	
	/// <summary>ViewData for `ColiseumRankRewardView`.</summary>
	class ColiseumRankRewardViewData:ViewData {
		
		protected override void Init ()
		{
			Title = NewVal<string> (string.Empty);
            AwardList = NewData<ListViewData<AwardGridViewData>>();
		}

        public FF.Event.Observable.ObsVal<string> Title {
            get;
            private set;
        }

        public ListViewData<AwardGridViewData> AwardList;
	}
}
