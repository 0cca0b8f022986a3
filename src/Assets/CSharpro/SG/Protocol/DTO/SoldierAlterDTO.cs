/*
 * Wire message for a change to one soldier type, holding an item id, a number, a change amount, a
 * positive flag and an action code, under contract 10800300.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10800300)]
    [global::System.Serializable]
    public class SoldierAlterDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int itemID;
        [ProtoExField(2)]
        public long number;
        [ProtoExField(3)]
        public long alterNum;
        [ProtoExField(4)]
        public bool positive;
        /// <summary>
        /// Tag 5 is the only field that SoldierDamagedAlterDTO does not also carry.
        /// </summary>
        [ProtoExField(5)]
        public int action;
        public SoldierAlterDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10800300;}}
		public static int _DTOID_{get{return 10800300;}}
        
    }
}
