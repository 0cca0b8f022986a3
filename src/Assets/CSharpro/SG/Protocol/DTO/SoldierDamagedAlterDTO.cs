/*
 * Wire message with an item id, a number, a change amount and a positive flag under contract
 * 10800400. It matches the first four tags of SoldierAlterDTO.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10800400)]
    [global::System.Serializable]
    public class SoldierDamagedAlterDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int itemID;
        [ProtoExField(2)]
        public long number;
        [ProtoExField(3)]
        public long alterNum;
        [ProtoExField(4)]
        public bool positive;
        public SoldierDamagedAlterDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10800400;}}
		public static int _DTOID_{get{return 10800400;}}
        
    }
}
