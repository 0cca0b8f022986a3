/*
 * Holds observable state for one box entry in an opening-activity view. UpdateMission stores the
 * box, looks up its mission and derives from it the reward-button flag and the target number to
 * display.
 */
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSActivityBoxItemViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            ShowRewardBtn = NewVal(false);
            Mission = NewVal<Mission>(null);
            MissionTargetValue = NewVal(string.Empty);
            HideNum = NewVal(true);
            Box = NewVal<LogionGoalBoxMission>(null);
        }

        public ObsVal<bool> ShowRewardBtn { get; private set; }
        public ObsVal<string> MissionTargetValue { get; private set; }
        public ObsVal<Mission> Mission { get; private set; }
        public ObsVal<bool> HideNum { get; private set; }
        public ObsVal<LogionGoalBoxMission> Box { get; private set; }

        /// <summary>
        /// Without a mission, the button is hidden and the target comes from the box's expected
        /// value. With one, the button shows until the mission is rewarded, and the target is the
        /// first condition's Expect (5 becomes "5"); an empty condition list leaves the old target
        /// text.
        /// </summary>
        public void UpdateMission(LogionGoalBoxMission box)
        {
            Box.Value = box;
            var mission = box.GetMission();
            if (mission.IsNull())
            {
                Mission.Value = null;
                ShowRewardBtn.Value = false;
                MissionTargetValue.Value = box.ConditionExpectVal.ToString();
            }
            else
            {
                Mission.Value = mission;
                ShowRewardBtn.Value = !mission.IsRewarded;
                if (mission.ConditionList.Count > 0)
                {
                    MissionTargetValue.Value = mission.ConditionList[0].Expect.ToString();
                }
            }
        }
    }
}
