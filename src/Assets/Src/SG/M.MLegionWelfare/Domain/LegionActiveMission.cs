/*
 * Pairs a legion activity mission model with its item ID and its current finish count.
 */
#region

using Assets.Src.SG.M.MMission.Domain;

#endregion

namespace Assets.Src.SG.M.MLegionWelfare.Domain
{
    internal class LegionActiveMission
    {
        public int ItemID { get; set; }
        public int FinishTimes { get; set; }
        public MissionModel Model { get; set; }
    }
}
