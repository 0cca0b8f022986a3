/*
 * Wire message with an item id and three int counts, a maximum, a loss and a real loss, under
 * contract 107.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(107)]
    [global::System.Serializable]
    public class SoliderBattlerResultDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int itemID;
        [ProtoExField(2)]
        public int maxNumber;
        [ProtoExField(3)]
        public int lossNumber;
        [ProtoExField(4)]
        public int realLossNumber;
        public SoliderBattlerResultDTO()
        {
        }
		/// <summary>
		/// Returns 107, the same value as the contract attribute and _DTOID_.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return 107;}}
		public static int _DTOID_{get{return 107;}}
        
    }
}
