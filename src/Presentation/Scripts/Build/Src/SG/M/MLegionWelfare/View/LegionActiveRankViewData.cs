/*
 * Holds the member rows of the activity ranking popup, which LegionActiveRankPresenter fills with
 * rank, name, position and the formatted daily activity.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MLegion.View;

namespace Assets.Src.SG.M.MLegionWelfare.View
{
    class LegionActiveRankViewData : ViewData
    {
        public ListViewData<LegionMemberItemViewData> LegionMemberList { get; private set; }

        protected override void Init()
        {
            LegionMemberList = NewData<ListViewData<LegionMemberItemViewData>>();
        }
    }
}
