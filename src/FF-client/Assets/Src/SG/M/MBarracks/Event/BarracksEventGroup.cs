/*
 * Declares the barracks events. One event carries a Soldier and a long, and the other has no
 * arguments.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBarracks.Domain;
using FF.Event;

namespace Assets.Src.SG.M.MBarracks
{
    /// <summary>
    /// 兵营事件组
    /// </summary>
    internal class BarracksEventGroup : EventGroup
    {
        public readonly Event<Soldier, long> onSoldierChanged;
        public readonly Event onRepairSoldierSucc;

        public BarracksEventGroup()
        {
            // InitEvent creates each readonly event inside the constructor.
            InitEvent(out onSoldierChanged);
            InitEvent(out onRepairSoldierSucc);
        }
    }
}
