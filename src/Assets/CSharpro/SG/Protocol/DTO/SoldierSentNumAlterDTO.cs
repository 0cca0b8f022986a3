/*
 * Wire message carrying only an item id under contract 10800500, and its DTOID getters return the
 * same number.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10800500)]
    [global::System.Serializable]
    public class SoldierSentNumAlterDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int itemID;
        public SoldierSentNumAlterDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10800500;}}
		public static int _DTOID_{get{return 10800500;}}
        
    }
}
