/*
 * Item view data for one achievement-reward row. It first fills the shared mission fields from its
 * base class. It then adds the mission's award description and a grid list of award entries, built
 * from an award list that the caller supplies.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    class AchAwardMissionItemViewData : MissionItemViewData
    {
        protected override void Init()
        {
            base.Init();
            AwardDesc = NewVal<string>(string.Empty);
            AwardVDList = NewData<ListViewData<AwardGridViewData>>();
        }

        public ObsVal<string> AwardDesc { get; private set; }
        public ListViewData<AwardGridViewData> AwardVDList { get; private set; }

        public void UpdateAchAwardMission(Mission mission, IList<Award> awardList)
        {
            UpdateMissionData(mission);
            // The cast requires the mission's model to be an AchievementMissionModel; any other
            // model type makes this line throw an InvalidCastException.
            AwardDesc.Value = ((AchievementMissionModel)(object)mission.Model).AwardDesc;
            // RefreshDataList pairs each award with an AwardGridViewData and calls Update on that
            // entry with it.
            AwardVDList.RefreshDataList(awardList, (vd, award) => 
            {
                vd.Update(award);
            });
        }
    }
}
