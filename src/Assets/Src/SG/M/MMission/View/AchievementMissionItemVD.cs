/*
 * Achievement row view data that adds a progress bar to the shared mission fields, filling it from
 * the current and expected values.
 */
using Assets.Src.SG.M.MCommon.ProgressBar;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MMission.View
{
    class AchievementMissionItemVD : MissionItemViewData
    {
        protected override void Init()
        {
            base.Init();
            PBarViewData = NewData<ProgressBarViewData>();
        }

        public ProgressBarViewData PBarViewData { get; private set; }

        public override void UpdateMissionData(Domain.Mission mission)
        {
            base.UpdateMissionData(mission);
            // The base update runs first so both values are fresh. The float casts avoid integer
            // division: for example, 3 of 10 gives 0.3 rather than 0, with the label "3/10".
            float value = (float)CurrValue.Value / (float)ExpectValue.Value;
            PBarViewData.Update(value, CurrValue.Value + "/" + ExpectValue.Value);
        }
    }
}
