/*
 * Holds the observable state for an escort gain-record panel: an item ID, a player list,
 * remaining-time and detail text, an award grid, an icon-and-number resource block and a purchase
 * flag. Every member is created in Init and is read-only to callers, who change the contents
 * through each observable's value instead of replacing the member.
 */
namespace Assets.Src.SG.M.MEscort.View.GainRecord
{
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MCommon.ScrollView.Item;
    using Assets.Src.SG.System;
    using FF.Event.Observable;

    internal class EscortGainRecordViewData : BasicPanelViewData
    {
        public EscortGainRecordViewData()
        {
        }

        /// <summary>
        /// base.Init runs first, and every property stays null until this method has run.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            this.ItemID = base.NewVal<int>(0);
            this.PlayerList = base.NewData<ListViewData<ListItemViewData>>();
            this.LeftTime = base.NewVal<string>(string.Empty);
            this.DetailDesc = base.NewVal<string>(string.Empty);
            this.AwardList = base.NewData<AwardGridListViewData>();
            this.Res = base.NewData<IconAndNumViewData>();
            this.CanBuy = base.NewVal<bool>(false);
        }

        public ObsVal<bool> CanBuy { get; private set; }

        public AwardGridListViewData AwardList { get; private set; }

        public ObsVal<string> DetailDesc { get; private set; }

        public ObsVal<int> ItemID { get; private set; }

        public ObsVal<string> LeftTime { get; private set; }

        public ListViewData<ListItemViewData> PlayerList { get; private set; }

        public IconAndNumViewData Res { get; private set; }
    }
}
