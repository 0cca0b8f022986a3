/*
 * Observable data for the tech info panel: header strings, the chosen tech's row and the list of
 * contribution rows. LegionTechItemViewData also backs each entry of the tech list panel that
 * LegionTechPresenter fills.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MLegionTech.View
{
    class LegionTechInfoViewData : BasicPanelViewData
    {
        public LegionTechInfoViewData()
        {
        }
        /// <summary>
        /// Base initialisation runs first, for inherited members such as the Title that the view
        /// returns as PanelTitle.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            LegionLevel = NewVal<string>(string.Empty);
            Constructions = NewVal<string>(string.Empty);
            Donate = NewVal<string>(string.Empty);
            DetailDesc = NewVal<string>(string.Empty);
            Tech = NewData<LegionTechItemViewData>();
            // Rows are refilled by LegionTechInfoPresenter through RefreshDataList.
            DemandList = NewData<ListViewData<LegionTechDemandItemViewData>>();
        }

        public ObsVal<string> LegionLevel
        {
            get;
            private set;
        }
        public ObsVal<string> Constructions
        {
            get;
            private set;
        }
        public ObsVal<string> Donate
        {
            get;
            private set;
        }
        public ObsVal<string> DetailDesc
        {
            get;
            private set;
        }
        public LegionTechItemViewData Tech
        {
            get;
            private set;
        }
        public ListViewData<LegionTechDemandItemViewData> DemandList
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Data for one tech row, shared by the list panel and the info panel.
    /// </summary>
    class LegionTechItemViewData : ViewData
    {
        protected override void Init()
        {
            Icon = NewData<ItemGridViewData>();
            Name = NewVal<string>(string.Empty);
            Unlock = NewVal<string>(string.Empty);
            ExpBar = NewData<ProgressBarViewData>();
            // Starts false; the presenters set it true only for a tech that is unlocked and below
            // its top level.
            ShowUnlock = NewVal<bool>(false);
        }

        public ItemGridViewData Icon
        {
            get;
            private set;
        }
        public ObsVal<string> Name
        {
            get;
            private set;
        }
        public ObsVal<string> Unlock
        {
            get;
            private set;
        }
        public ObsVal<bool> ShowUnlock
        {
            get;
            private set;
        }
        public ProgressBarViewData ExpBar
        {
            get;
            private set;
        }

    }
}
