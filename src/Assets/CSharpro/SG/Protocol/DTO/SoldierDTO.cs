/*
 * Wire message describing one soldier type: item id, count, damaged count, produce and transfer
 * time costs, fighter type, category, capacity item and supplier ids, under contract 10800100.
 * SoldierListDTO wraps these.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10800100)]
    [global::System.Serializable]
    public class SoldierDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int itemID;
        [ProtoExField(2)]
        public long number;
        /// <summary>
        /// This field is declared before produceTimeCost but tagged 5, and after tag 5 the tags
        /// jump to 30.
        /// </summary>
        [ProtoExField(5)]
        public long damagedNum;
        [ProtoExField(3)]
        public long produceTimeCost;
        [ProtoExField(4)]
        public long transTimeCost;
        [ProtoExField(30)]
        public int fighterType;
        [ProtoExField(31)]
        public int category;
        [ProtoExField(32)]
        public CapacityItemDTO capacityItem;
        [ProtoExField(33)]
        public List<long> suppliers;
        public SoldierDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10800100;}}
		public static int _DTOID_{get{return 10800100;}}
        
    }
}
