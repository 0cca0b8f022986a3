/*
 * Declares two welfare events, each carrying the service: one raised after welfare info is
 * refreshed and one raised after an allocation succeeds.
 */
#region

using Assets.Src.Core.Framework;
using FF.Event;

#endregion

namespace Assets.Src.SG.M.MLegionWelfare
{
    internal class LegionWelfareEventGroup : EventGroup
    {
        public LegionWelfareEventGroup()
        {
            InitEvent(out onLegionWelfareChanged);
            InitEvent(out onAllocateSuccessed);
        }

        public readonly Event<LegionWelfareService> onLegionWelfareChanged;
        public readonly Event<LegionWelfareService> onAllocateSuccessed;
    }
}
