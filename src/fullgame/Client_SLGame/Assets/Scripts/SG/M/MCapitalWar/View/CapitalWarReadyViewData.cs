/*
 * Holds the observable state shared by the ready view, its presenter and the prefab panel. Init
 * sets the title and creates every value, so the properties are null until Init has run.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCapitalWar.View
{
    class CapitalWarReadyViewData : BasicPanelViewData
    {
        public CapitalWarReadyViewData()
            : base()
        {

        }

        protected override void Init()
        {
            base.Init();
            Title.Value = "CAPITAL_WAR_READY_VIEW_TITLE".GetLan();
            AttackText = NewVal<string>(string.Empty);
            DefendText = NewVal<string>(string.Empty);
            ShowNext = NewVal<bool>(false);
            // Starts as true, so the attack ranking is the first tab shown and the one GetRank
            // targets.
            Attack = NewVal<bool>(true);
            RankItemList = NewData<ListViewData<CapitalWarRankItemViewData>>();
            TimeText = NewVal<string>(string.Empty);
            CapicityText = NewVal<string>(string.Empty);
            CoinCostText = NewVal<string>(string.Empty);
            GoldCostText = NewVal<string>(string.Empty);
        }

        public ObsVal<string> AttackText { get; private set; }
        public ObsVal<string> DefendText { get; private set; }
        public ObsVal<bool> Attack { get; private set; }
        public ObsVal<bool> ShowNext { get; private set; }
        /// <summary>
        /// The rank rows for whichever tab is selected, refilled by the presenter's UpdateRank.
        /// </summary>
        public ListViewData<CapitalWarRankItemViewData> RankItemList { get; private set; }
        public ObsVal<string> TimeText { get; private set; }
        public ObsVal<string> CapicityText { get; private set; }
        public ObsVal<string> CoinCostText { get; private set; }
        public ObsVal<string> GoldCostText { get; private set; }
    }
}
