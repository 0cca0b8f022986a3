/*
 * Wire message wrapping a list of BuyItemDTO entries in its buyList field under contract 11050400,
 * the number both DTOID getters return.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11050400)]
    [global::System.Serializable]
    public class ShoppingCarDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<BuyItemDTO> buyList;
        public ShoppingCarDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11050400;}}
		public static int _DTOID_{get{return 11050400;}}
        
    }
}
