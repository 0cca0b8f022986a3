/*
 * Holds the observable state of a roulette activity screen. It covers time and finish texts, a
 * list of finish times, a free-turn flag and a turning flag. Three signals drive starting,
 * stopping and resetting the wheel rotation, and nested view data drives the award display.
 */
using Assets.Src.SG.M.MActivity.View;
using Assets.Src.SG.M.MTreasure.View;
using FF.Event.Observable;
namespace Assets.Src.SG.M.MActivity.View.Roulette
{
    class ActivityRouletteViewData : ActivityBasicViewData
    {
        public ActivityRouletteViewData() { }
        public ObsVal<string> TimeStr { get; private set; }
        public ObsVal<string> FinishStr { get; private set; }
        public ObsList<string> FinishTime { get; private set; }
        public ObsVal<bool> ShowFreeTime { get; private set; }

        public ObsVal<bool> Turning { get; private set; }

        public ObsSignal<bool> ShowTurning { get; private set; }

        public ObsSignal<bool> StopTurning { get; private set; }

        public ObsSignal<float> ResetRotate { get; private set; }

        public ShowAwardViewData ShowAwardVD { get; private set; }

        protected override void Init()
        {
            base.Init();
            FinishStr = NewVal(string.Empty);
            FinishTime = NewList<string>();
            // TimeStr starts as null rather than an empty string, unlike FinishStr.
            TimeStr = NewVal<string>(null);
            ShowFreeTime = NewVal<bool>(false);
            Turning = NewVal(false);
            ShowTurning = NewSignal<bool>();
            StopTurning = NewSignal<bool>();
            ResetRotate = NewSignal<float>();
            ShowAwardVD = NewData<ShowAwardViewData>();
        }

    }
}
