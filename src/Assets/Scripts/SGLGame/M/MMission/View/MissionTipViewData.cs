/*
 * Holds the tip popup's description, progress line, award caption and award list, and refills them
 * from a mission in UpdateMissionTip.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MMission.View
{
    internal class MissionTipViewData : ViewData
    {
        protected override void Init()
        {
            MissionDesc = NewVal(string.Empty);
            ProgressDesc = NewVal(string.Empty);
            AwardDesc = NewVal((string)Local.Ins["MISSION_AWARD_DESC"]);
            AwardList = NewData<ListViewData<MissionAwardItemViewData>>();
        }

        public ObsVal<string> MissionDesc { get; private set; }
        public ObsVal<string> ProgressDesc { get; private set; }
        public ObsVal<string> AwardDesc { get; private set; }
        public ListViewData<MissionAwardItemViewData> AwardList { get; private set; }

        public void UpdateMissionTip(Mission mission, IList<Award> awardList)
        {
            MissionDesc.Value = mission.Model.Desc;
            // Only the first condition is read, so the mission needs at least one. A satisfied
            // condition shows the finished label; otherwise the current and expected display
            // values, for example 3 and 10, are formatted into the progress text.
            MissionCondition condition = mission.ConditionList[0];
            if (condition.Satisfy)
            {
                ProgressDesc.Value = (string)Local.Ins["MISSION_FINISHED"];
            }
            else
            {
                ProgressDesc.Value = "MISSION_PROGRESS_DESC".GetLan().Formatx(condition.ShowCurrent, condition.ShowExpect);
            }

            // The award rows are refreshed from the given list, and each row updates itself from
            // its award.
            AwardList.RefreshDataList(awardList, (vd, award) =>
            {
                vd.UpdateAward(award);
            });
        }
    }
}
