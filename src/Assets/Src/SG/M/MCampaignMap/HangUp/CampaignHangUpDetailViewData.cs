/*
 * Observable state for a hang-up detail display: a title, flags for award, repair, lost and
 * finished, a repair cost text, an award grid and a list of lost-soldier entries.
 */
namespace Assets.Src.SG.M.MCampaignMap.HangUp
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.Report;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using FF.Event.Observable;

    internal class CampaignHangUpDetailViewData : ViewData
    {
        /// <summary>
        /// Creates every value and child list before binding. Strings start empty and all four
        /// flags start false until a presenter sets them.
        /// </summary>
        protected override void Init()
        {
            this.Title = base.NewVal<string>(string.Empty);
            this.ShowAward = base.NewVal<bool>(false);
            this.ShowRepair = base.NewVal<bool>(false);
            this.ShowLost = base.NewVal<bool>(false);
            this.Finished = base.NewVal<bool>(false);
            this.RepairCostDesc = base.NewVal<string>(string.Empty);
            this.AwardList = base.NewData<AwardGridListViewData>();
            this.SoldierList = base.NewData<ListViewData<ReportLostSoldierViewData>>();
        }

        public ObsVal<string> Title { get; private set; }

        public ObsVal<bool> ShowRepair { get; private set; }

        public ObsVal<bool> ShowAward { get; private set; }

        public ObsVal<bool> ShowLost { get; private set; }

        public ObsVal<bool> Finished { get; private set; }

        public ObsVal<string> RepairCostDesc { get; private set; }

        public AwardGridListViewData AwardList { get; private set; }

        public ListViewData<ReportLostSoldierViewData> SoldierList { get; private set; }
    }
}
