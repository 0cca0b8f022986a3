/*
 * Mission pack model that differs from MissionPackModel only by reporting PERIOD_ACTIVITY as its
 * item type.
 */
using UnityEngine;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server;

namespace Assets.Src.SG.M.MMission.Domain
{
    class PeriodMissionPackModel : MissionPackModel
    {
        public PeriodMissionPackModel()
        {
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.PERIOD_ACTIVITY; }
        }
    }
}
