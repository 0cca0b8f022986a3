/*
 * Adds a list of chief-and-member award entries to the activity rank view data; Init runs
 * base.Init first, then creates the list.
 */
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MActivity.View.Rank
{
    class ActivityLegionLevelRankViewData : ActivityRankViewData
    {
        protected override void Init()
        {
            base.Init();
            RankAwardList = NewData<ListViewData<ActivityLegionLevelRankAwardViewData>>();
        }

        public ListViewData<ActivityLegionLevelRankAwardViewData> RankAwardList { get; private set; }


    }
}
