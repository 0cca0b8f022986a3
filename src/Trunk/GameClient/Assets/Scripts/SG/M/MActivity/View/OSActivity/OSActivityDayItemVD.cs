/*
 * Holds observable state for one day tab in an opening-activity view: the day object, its normal
 * and selected labels, a selection flag, and a prompt type starting at FuncPromptType.NULL. No
 * logic runs here beyond the initial values.
 */
using Assets.Src.SG.M.MActivity.Domain.OSActivity;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSActivityDayItemVD : Core.Framework.ViewData
    {
        protected override void Init()
        {
            Day = NewVal<OSActivityDay>(null);
            DayStr = NewVal(string.Empty);
            SelectDayStr = NewVal(string.Empty);
            ShowSelect = NewVal(false);
            FPType = NewVal(FuncPromptType.NULL);
        }

        public ObsVal<OSActivityDay> Day { get; private set; }
        public ObsVal<string> DayStr { get; private set; }
        public ObsVal<string> SelectDayStr { get; private set; }
        public ObsVal<bool> ShowSelect { get; private set; }
        public ObsVal<FuncPromptType> FPType { get; private set; }
    }
}
