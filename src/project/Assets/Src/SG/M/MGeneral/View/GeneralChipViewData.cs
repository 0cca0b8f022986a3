/*
 * Observable state for the chip popup, injected into both GeneralChipView and GeneralChipPresenter
 * so they share one instance. The presenter writes values and the bound panel reads them. Init
 * creates every string empty, builds the progress bar and both item grids, and starts
 * ShowGeneralBox true until UpdateInfo sets it from the item model.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralChipViewData : ViewData
    { 
        public ObsVal<string> Name
        {
            get;
            private set;
        }
        public ObsVal<string> IconName
        {
            get;
            private set;
        }     
        public ObsVal<string> NationName
        {
            get;
            private set;
        }
        public ObsVal<bool> ShowGeneralBox
        {
            get;
            private set;
        }
        public ProgressBarViewData NumBar
        {
            get;
            private set;
        }
        public ItemGridViewData HuntGrid
        {
            get;
            private set;
        }
        public ItemGridViewData TransferGrid
        {
            get;
            private set;
        }
        /// <summary>
        /// Holds the whole transfer label, a localized prefix followed by the owned multi-chip
        /// count, not just the number.
        /// </summary>
        public ObsVal<string> MutiChipNum
        {
            get;
            private set;
        }


        protected override void Init()
        {
            Name = NewVal<string>(string.Empty);
            IconName = NewVal<string>(string.Empty);
            NationName = NewVal<string>(string.Empty);
            MutiChipNum = NewVal<string>(string.Empty);
            // NumBar carries both the fill ratio and the "current/expected" text set by the
            // presenter.
            NumBar = NewData<ProgressBarViewData>();
            HuntGrid = NewData<ItemGridViewData>();
            TransferGrid = NewData<ItemGridViewData>();
            ShowGeneralBox = NewVal<bool>(true);
        }
    }
}
