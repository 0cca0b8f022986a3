/*
 * Wire message for one shop, holding its goods list, a shop type, a refresh count, a long
 * closeSpace value and an everOpen flag, under contract 11050300.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11050300)]
    [global::System.Serializable]
    public class ShopDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<ShopGoodsDTO> goodsList;
        [ProtoExField(2)]
        public int shopType;
        /// <summary>
        /// This field is declared before closeSpace yet tagged 4, so declaration order and tag
        /// order differ here.
        /// </summary>
        [ProtoExField(4)]
        public int refreshTimes;
        [ProtoExField(3)]
        public long closeSpace;
        [ProtoExField(5)]
        public bool everOpen;
        public ShopDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11050300;}}
		public static int _DTOID_{get{return 11050300;}}
        
    }
}
