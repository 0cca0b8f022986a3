/*
 * Pairs two award view models for one rank, a chief entry and a member entry. Both are created in
 * Init as nested data and are null before it runs.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MRank.View;

namespace Assets.Src.SG.M.MActivity.View.Rank
{
    class ActivityLegionLevelRankAwardViewData : ViewData
    {
        protected override void Init()
        {
            ChiefVD = NewData<RankAwardViewData>();
            MemberVD = NewData<RankAwardViewData>();
        }

        public RankAwardViewData ChiefVD { get; private set; }

        public RankAwardViewData MemberVD { get; private set; }


    }
}
