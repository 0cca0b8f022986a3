/*
 * Wire message for a change to one resource: its type, the change amount, the current and maximum
 * values, a capacity item, an action id, an item id, buy counters and points, under contract
 * 11010400.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11010400)]
    [global::System.Serializable]
    public class ResourcesAlterDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int resType;
        [ProtoExField(2)]
        public long alter;
        [ProtoExField(3)]
        public long current;
        /// <summary>
        /// Tag 4 is not used here, and the tags also skip 10 and 11 between buyTimes and
        /// nextTurnTimePoints.
        /// </summary>
        [ProtoExField(5)]
        public long maxNum;
        [ProtoExField(6)]
        public CapacityItemDTO capacityItem;
        [ProtoExField(7)]
        public int alterActionID;
        [ProtoExField(8)]
        public int itemID;
        [ProtoExField(9)]
        public int buyTimes;
        [ProtoExField(12)]
        public int nextTurnTimePoints;
        [ProtoExField(13)]
        public int points;
        [ProtoExField(14)]
        public int buyMaxTimes;
        public ResourcesAlterDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11010400;}}
		public static int _DTOID_{get{return 11010400;}}
        
    }
}
