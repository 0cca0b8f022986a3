/*
 * Event group carrying a single event, raised by GainService with the type of the gain that
 * changed.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using FF.Event;
using FF.IOC;

namespace Assets.Src.SG.M.MGain {
    class GainEventGroup : EventGroup {
        public readonly Event<GainService, GainType> onGainChanged;

        public GainEventGroup() {
            this.InitEvent(out onGainChanged);
        }
    }
}
