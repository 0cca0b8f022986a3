/*
 * Wire message wrapping a list of ShopDTO entries under contract 11050200, nesting down through
 * ShopDTO to ShopGoodsDTO.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11050200)]
    [global::System.Serializable]
    public class ShopListDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<ShopDTO> shopList;
        public ShopListDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11050200;}}
		public static int _DTOID_{get{return 11050200;}}
        
    }
}
