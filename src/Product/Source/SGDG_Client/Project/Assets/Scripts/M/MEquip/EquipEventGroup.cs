/*
 * Declares an event group with a single event whose payload is an EquipService.
 */
using Assets.Src.SG.M.MEquip.Domain;
using FF.Event;
namespace Assets.Src.SG.M.MEquip
{
    class EquipEventGroup : Core.Framework.EventGroup
    {
        public readonly Event<EquipService> onEquipChanged;

        public EquipEventGroup()
        {
            InitEvent(out onEquipChanged);
        }
    }
}
