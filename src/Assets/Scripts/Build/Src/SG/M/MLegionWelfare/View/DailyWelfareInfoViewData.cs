/*
 * Holds the list of daily welfare tier rows, one DailyWelfareItemViewData per level, which
 * DailyWelfareInfoPresenter.UpdateInfo fills.
 */
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.ScrollView;

    class DailyWelfareInfoViewData : ViewData
    {
        public ListViewData<DailyWelfareItemViewData> DailyWelfareItemList { get; private set; }

        protected override void Init()
        {
            DailyWelfareItemList = NewData<ListViewData<DailyWelfareItemViewData>>();
        }
    }
}
