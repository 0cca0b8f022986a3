/*
 * Observable state for a daily welfare panel: level, construction, donation and cost text, an
 * award grid list, and three flags that say whether gaining is allowed and which state to show.
 * Init starts all text empty, CanGain false, ShowGain true and ShowGained false.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MLegionWelfare.View
{
    class DailyWelfareViewData : ViewData
    {
        public ObsVal<string> Level { get; private set; }

        public ObsVal<string> Constructions { get; private set; }

        public ObsVal<string> Donate { get; private set; }

        public ObsVal<string> Cost { get; private set; }

        public ListViewData<AwardGridViewData> Award { get; private set; }

        public ObsVal<bool> CanGain { get; private set; }

        public ObsVal<bool> ShowGained { get; private set; }

        public ObsVal<bool> ShowGain { get; private set; }

        protected override void Init()
        {
            Level = NewVal("");
            Constructions = NewVal("");
            Donate = NewVal("");
            Cost = NewVal("");
            Award = NewData<ListViewData<AwardGridViewData>>();
            CanGain = NewVal(false);

            ShowGain = NewVal(true);
            ShowGained = NewVal(false);
        }
    }
}
