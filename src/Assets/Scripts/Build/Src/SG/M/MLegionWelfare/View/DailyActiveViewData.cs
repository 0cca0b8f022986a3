/*
 * Holds observable state for a daily-activity panel: level info strings, an experience bar, title
 * and info text, two award lists, three visibility flags and a list of activity rows. Init creates
 * each member through the ViewData factories, so none of them is null once the object is
 * initialized.
 */
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.ProgressBar;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MIcon;
    using FF.Event.Observable;

    class DailyActiveViewData : ViewData
    {
        public ObsList<string> LevelInfo { get; private set; }

        public ProgressBarViewData ExpBar { get; private set; }

        public ObsVal<string> LevelTitle { get; private set; }

        public ObsVal<string> Info { get; private set; }

        public ListViewData<IconDescViewData> GainAwardList { get; private set; }

        public ListViewData<IconDescViewData> GainedAwardList { get; private set; }

        public ObsVal<bool> ShowGain { get; private set; }

        public ObsVal<bool> NoGain { get; private set; }

        public ObsVal<bool> NoGained { get; private set; }

        public ListViewData<LegionActiveItemViewData> ActiveItemList { get; private set; }

        protected override void Init()
        {
            LevelInfo = NewList<string>();
            ExpBar = NewData<ProgressBarViewData>();
            LevelTitle = NewVal("");
            Info = NewVal("");
            GainAwardList = NewData <ListViewData<IconDescViewData>>();
            GainedAwardList = NewData<ListViewData<IconDescViewData>>();
            // ShowGain starts true and both empty-state flags start false, so the gain section
            // shows before any data is written.
            ShowGain = NewVal(true);
            NoGain = NewVal(false);
            NoGained = NewVal(false);
            ActiveItemList = NewData<ListViewData<LegionActiveItemViewData>>();
        }
    }
}
