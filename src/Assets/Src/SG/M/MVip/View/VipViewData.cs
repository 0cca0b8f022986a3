/*
 * Observable state of the VIP screen, written by VipPresenter and bound by the panel. It holds the
 * player's own level, exp bar and buy hint, plus the browsed gift level with its privilege
 * comparison rows, awards, cost and bought flag.
 */
using FF.Event.Observable;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MVip.View
{
    internal class VipViewData : BasicPanelViewData
    {
        public ObsVal<string> Level { get; private set; }

        public ObsVal<string> BuyInfo { get; private set; }

        public ProgressBarViewData ExpBar { get; private set; }

        /// <summary>
        /// Index of the browsed gift level, kept by the presenter in 0..TopLevel. It is separate
        /// from Level, which holds the player's own level as text such as "vip3".
        /// </summary>
        public ObsVal<int> SelectedLevel { get; private set; }

        public ObsVal<string> SelectedLevelInfo { get; private set; }

        public ObsVal<string> CurLevel { get; private set; }

        public ObsVal<string> NextLevel { get; private set; }

        public ListViewData<VipPrivilegetTextViewData> Contents { get; private set; }

        public ObsVal<string> AwardDesc { get; private set; }

        public ListViewData<AwardGridViewData> Awards { get; private set; }

        public ObsVal<string> CostText { get; private set; }

        public ObsVal<bool> Buyed { get; private set; }

        protected override void Init()
        {
            base.Init();
            // Title is not created here, so base.Init must run before its value is set.
            Title.Value = (string)Local.Ins["VIP_TITLE"];
            Level = NewVal(string.Empty);
            BuyInfo = NewVal(string.Empty);
            ExpBar = NewData<ProgressBarViewData>();
            SelectedLevel = NewVal(0);
            SelectedLevelInfo = NewVal(string.Empty);
            CurLevel = NewVal(string.Empty);
            NextLevel = NewVal(string.Empty);
            Contents = NewData<ListViewData<VipPrivilegetTextViewData>>();
            AwardDesc = NewVal(string.Empty);
            Awards = NewData<ListViewData<AwardGridViewData>>();
            CostText = NewVal(string.Empty);
            Buyed = NewVal(false);
        }
    }
}
