/*
 * Holds onVipChanged, which VipService raises with itself after it updates the VIP data.
 */
using FF.Event;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MVip
{
    internal class VipEventGroup : EventGroup
    {
        public readonly Event<VipService> onVipChanged;

        public VipEventGroup()
        {
            InitEvent(out onVipChanged);
        }
    }
}
