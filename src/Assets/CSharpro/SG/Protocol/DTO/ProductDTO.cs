/*
 * Wire message pairing an item id with a long output amount, under contract 10020100, which both
 * DTOID getters return.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10020100)]
    [global::System.Serializable]
    public class ProductDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int itemID;
        [ProtoExField(2)]
        public long output;
        public ProductDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10020100;}}
		public static int _DTOID_{get{return 10020100;}}
        
    }
}
