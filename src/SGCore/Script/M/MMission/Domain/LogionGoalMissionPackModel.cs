/*
 * Mission pack model that reports its item type as LOGIN_GOAL in place of the one defined by
 * MissionPackModel.
 */
using System;

using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    internal class LogionGoalMissionPackModel : MissionPackModel
    {
        public override SGItemType ItemType
        {
            get
            {
                return SGItemType.LOGIN_GOAL;
            }
        }
    }
}
