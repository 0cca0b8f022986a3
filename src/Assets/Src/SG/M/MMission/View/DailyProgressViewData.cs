/*
 * View data for the daily activeness progress block. From a stream of daily progress missions it
 * picks the first accepted and the first finished mission. It then chooses which one drives the
 * shared mission fields, sets whether a reward can be claimed and redraws the progress bar.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MMission.Domain;
using FF.Common.Stream;
using FF.Event.Observable;
using System;

namespace Assets.Src.SG.M.MMission.View
{
    class DailyProgressViewData : MissionItemViewData
    {
        protected override void Init()
        {
            base.Init();
            Title = NewVal((string)Local.Ins["MISSION_ACTIVE_PROGRESS_TITLE"]);
            ActiveDesc = NewVal((string)Local.Ins["MISSION_ACTIVE_PROGRESS_DESE"]);
            PBarViewData = NewData<ProgressBarViewData>();
            CanReward = NewVal(false);
        }

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> ActiveDesc { get; private set; }
        public ProgressBarViewData PBarViewData { get; private set; }
        public ObsVal<bool> CanReward { get; private set; }


        //更新每日任务进度
        public void UpdateDailyProgressMission(Stream<Mission> missions)
        {
            // The flag is reset first, so it ends up true only when this call finds a finished
            // mission.
            CanReward.Value = false;
            // GetFirst returns an optional value; the mission variable stays null when the filter
            // matches nothing.
            Stream<Mission> acceptedMission = missions.Filter(i => i.IsAccepted);
            Mission acceptedMissionModel = null;
            if (acceptedMission.GetFirst().HasValue)
            {
                acceptedMissionModel = acceptedMission.GetFirst().Value;
            }
            Mission finishedMission = null;
            Stream<Mission> finishedMissions = missions.Filter(i => i.IsFinished);
            if (finishedMissions.GetFirst().HasValue)
            {
                finishedMission = finishedMissions.GetFirst().Value;
            }
            // Only an accepted mission was found: it drives the display, and no reward is
            // claimable.
            if (acceptedMissionModel.IsNotNull() && finishedMission.IsNull())
            {
                UpdateMissionData(acceptedMissionModel);
            }
            else if (acceptedMissionModel.IsNull() && finishedMission.IsNotNull())
            {
                CanReward.Value = true;
                UpdateMissionData(finishedMission);
                // Only finished missions: the texts come from the first finished mission, but the
                // progress numbers come from the first condition of the last one. For example,
                // with F1 and F2 finished, F2's current values are shown.
                MissionCondition model = finishedMissions.ToList()[finishedMissions.Count() - 1].ConditionList[0];
                CurrValue.Value = model.Current;
                ShowCurrValue.Value = model.ShowCurrent;
            }
            else if (acceptedMissionModel.IsNotNull() && finishedMission.IsNotNull())
            {
                CanReward.Value = true;
                UpdateMissionData(finishedMission);
                // Both were found: the finished mission is shown and claimable, while the progress
                // numbers come from the accepted mission's first condition. Each mission reaching
                // these branches needs at least one condition.
                MissionCondition model = acceptedMissionModel.ConditionList[0];
                CurrValue.Value = model.Current;
                ShowCurrValue.Value = model.ShowCurrent;
            }

            // When neither kind is found, the fields keep their earlier values and only the bar is
            // redrawn. For example, current 40 and expected 100 give a fill of 0.4, labelled from
            // the display values as "40/100".
            float value = (float)(long)CurrValue / (float)(long)ExpectValue;
            PBarViewData.Update(value, ShowCurrValue + "/" + ShowExpectValue);
        }
    }
}
