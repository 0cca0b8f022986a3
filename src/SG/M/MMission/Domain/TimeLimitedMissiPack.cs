/*
 * Declares TimeLimitMissionPackModel, a mission pack model whose only change is to report
 * TIME_LIMITED_ACTIVITY as its item type.
 */
using Assets.Src.SG.Server.Enum;
using System;
using UnityEngine;
using Assets.Src.SG.Server;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    class TimeLimitMissionPackModel : MissionPackModel
    {
        public TimeLimitMissionPackModel()
        {
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.TIME_LIMITED_ACTIVITY; }
        }
    }
}
