/*
 * Reuses every rank field of its base unchanged, giving the pop-up rank presenter and view their
 * own view-data type to inject.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MRank.View;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.Rank
{
    class ActivityPopRankViewData : ActivityRankViewData
    {
        public ActivityPopRankViewData() { }
    }
}
