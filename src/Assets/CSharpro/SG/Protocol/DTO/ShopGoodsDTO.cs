/*
 * Wire message for one shop item, holding an id, an item id, a state code, a number, a discount
 * and a price, under contract 11050100.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11050100)]
    [global::System.Serializable]
    public class ShopGoodsDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public long id;
        [ProtoExField(2)]
        public int itemID;
        [ProtoExField(3)]
        public int state;
        [ProtoExField(4)]
        public int number;
        /// <summary>
        /// This is the only field here sent as a double, while the price beside it is an int.
        /// </summary>
        [ProtoExField(5)]
        public double discount;
        [ProtoExField(6)]
        public int price;
        public ShopGoodsDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11050100;}}
		public static int _DTOID_{get{return 11050100;}}
        
    }
}
