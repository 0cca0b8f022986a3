/*
 * Declares one event, onCapitalWarChanged, which the capital war service raises with itself as the
 * argument after its cached data changes.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MCapitalWar
{
    internal class CapitalWarEventGroup : EventGroup
    {
        public readonly Event<CapitalWarService> onCapitalWarChanged;

        public CapitalWarEventGroup()
        {
            this.InitEvent<CapitalWarService>(out onCapitalWarChanged);
        }
    }
}
