/*
 * Reports a legion-war inspire upgrade under id 10520800: the item id, the current and maximum
 * level, and a list of CapacityDTO entries. The type itself does not keep level at or below
 * maxLevel.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10520800)]  // 军团战 鼓舞升级消息
    public class InspireAdditionDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public int itemID;

        [global::FF.ProtoEx.ProtoExField(2)]
        public int level;

        [global::FF.ProtoEx.ProtoExField(3)]
        public int maxLevel;

        [global::FF.ProtoEx.ProtoExField(4)]
        public List<CapacityDTO> capacities;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10520800; } }
        new public static int _DTOID_ { get { return 10520800; } }

    }
}
