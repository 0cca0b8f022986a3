/*
 * Main mission row view data that adds a title after the shared mission fields are updated. The
 * title is chosen from the mission's main mission category.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MMission.View
{
    class MainMissionItemViewData : MissionItemViewData
    {
        protected override void Init()
        {
            base.Init();
            IsShowTitle = NewVal(true);
            Title = NewVal(string.Empty);
        }

        public ObsVal<bool> IsShowTitle { get; private set; }

        public ObsVal<string> Title { get; private set; }

        public override void UpdateMissionData(Mission mission)
        {
            base.UpdateMissionData(mission);
            // Only MAIN missions are cast to MainMissionModel and given a title; for any other
            // type, Title keeps its previous value.
            if (mission.Model.MissionType == SGMissionType.MAIN)
            {
                MainMissionModel mmModel = (MainMissionModel)(object)mission.Model;
                // BUILD, ROLE and RESOURCES each map to their own localized title; any other
                // category leaves Title unchanged.
                switch (mmModel.MainMissionType)
                {
                    case MainMissionType.BUILD:
                        Title.Value = (string)Local.Ins["MISSION_BUILD_TITLE"];
                        break;
                    case MainMissionType.ROLE:
                        Title.Value = (string)Local.Ins["MISSION_ROLE_TITLE"];
                        break;
                    case MainMissionType.RESOURCES:
                        Title.Value = (string)Local.Ins["MISSION_RESOURCES_TITLE"];
                        break;
                }
            }
        }
    }
}
