/*
 * Reuses the VIP gift view data unchanged under a rank-specific type name.
 */
using Assets.Src.SG.M.MActivity.View.VIP;

namespace Assets.Src.SG.M.MActivity.View.Rank
{
    class ActivityPeriodRankViewData : ActivityVIPGiftViewData
    {

    }
}
