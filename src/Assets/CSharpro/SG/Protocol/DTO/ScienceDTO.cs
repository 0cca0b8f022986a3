/*
 * Wire message for one science entry, holding an item id, a level, a long produce time cost and a
 * capacity item, under contract 11030000. ScienceListDTO wraps these.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11030000)]
    [global::System.Serializable]
    public class ScienceDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int itemID;
        [ProtoExField(2)]
        public int level;
        [ProtoExField(3)]
        public long produceTimeCost;
        [ProtoExField(4)]
        public CapacityItemDTO capacityItem;
        public ScienceDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11030000;}}
		public static int _DTOID_{get{return 11030000;}}
        
    }
}
