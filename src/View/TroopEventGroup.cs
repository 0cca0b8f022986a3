/*
 * Event group holding the troop module's events. Each event is created through InitEvent in the
 * constructor, so the readonly fields are set before any handler is added.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MForm.Domain;
using FF.Event;

namespace Assets.Src.SG.M.MProduction
{
    class TroopEventGroup : EventGroup
    {
        public readonly Event<FormFighter> onSoldierSelectEnd;
        public readonly Event<FormFighter> onOutFormPoint; // player是否已经调离出阵型
        public readonly Event onEmbattledSucc; // 编队成功

        public TroopEventGroup()
        {
            InitEvent(out onSoldierSelectEnd);
            InitEvent(out onOutFormPoint);
            InitEvent(out onEmbattledSucc);
        }
    }
}
