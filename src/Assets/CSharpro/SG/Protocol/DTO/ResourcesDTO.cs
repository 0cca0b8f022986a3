/*
 * Wire message giving one resource's state: type, amount, buy counters, maximum, produce amount,
 * capacity item and points, under contract 11010200. ResourcesListDTO carries a list of these.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11010200)]
    [global::System.Serializable]
    public class ResourcesDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int resType;
        [ProtoExField(2)]
        public long number;
        /// <summary>
        /// The tags skip 3 to 5 before buyTimes and skip 8 before maxNumber.
        /// </summary>
        [ProtoExField(6)]
        public int buyTimes;
        [ProtoExField(7)]
        public int buyMaxTimes;
        [ProtoExField(9)]
        public long maxNumber;
        [ProtoExField(10)]
        public long produceNum;
        [ProtoExField(11)]
        public CapacityItemDTO capacityItem;
        [ProtoExField(12)]
        public int nextTurnTimePoints;
        [ProtoExField(13)]
        public int points;
        public ResourcesDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11010200;}}
		public static int _DTOID_{get{return 11010200;}}
        
    }
}
