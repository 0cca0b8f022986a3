/*
 * Achievement mission model subclass with no members of its own, registered in MissionModule as
 * LegionAMissionModel.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using System;
using Assets.Src.SG.Server;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    class LegionAMissionModel : AchievementMissionModel
    {
        public LegionAMissionModel()
            : base()
        {
        }
    }
}
