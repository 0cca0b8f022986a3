/*
 * Holds the OnTreasureFinish event, which carries a Service and a TreasureBoxType. The constructor
 * creates the event through InitEvent.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MTreasure {
    class TreasureEventGroup : EventGroup {
        public readonly FF.Event.Event<Service, TreasureBoxType> OnTreasureFinish;

        public TreasureEventGroup() {
            InitEvent(out OnTreasureFinish);
        }
    }
}
