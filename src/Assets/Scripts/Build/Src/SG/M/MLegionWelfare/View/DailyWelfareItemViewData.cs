/*
 * One daily welfare tier row: the formatted demand text and the grid of awards for that level,
 * both written by DailyWelfareInfoPresenter.
 */
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using FF.Event.Observable;

    class DailyWelfareItemViewData : ViewData
    {
        public ObsVal<string> Demand { get; private set; }

        public ListViewData<AwardGridViewData> Award { get; private set; }

        protected override void Init()
        {
            Demand = NewVal("");
            Award = NewData<ListViewData<AwardGridViewData>>();
        }
    }
}
