/*
 * Client wrappers for shop requests. Each method places its parameters, in signature order, in an
 * object array and passes it with its P_ code to SS.Send, returning the ServerResult without
 * inspection. Arguments mix ints, a long, a string and a DTO, and each keeps its own type in the
 * array.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// ShopRemoteService
    /// </summary>
    public class ShopRemoteService : RemoteService
    {
        public const int P_AutoBuyGoods = 110404;
		public const int P_BuyGoods = 110402;
		public const int P_GetShopInfo = 110401;
		public const int P_GetShopInfos = 110403;
		public const int P_ShoppingCar = 110405;
    
		
		/// <summary>
		/// 自动购买商品
		/// </summary>
		/// <param name="goodsItemID">商品ItemID</param>
		/// <param name="num">购买数量</param>
		public ServerResult AutoBuyGoods(int goodsItemID, int num)
		{
			object[] args = new object[2] { goodsItemID, num };
			return this.SS.Send(P_AutoBuyGoods, args);
		}
		
		/// <summary>
		/// 购买商品
		/// </summary>
		/// <param name="shopTypeID">商店类型</param>
		/// <param name="shopGoodsID">shopGoodsID</param>
		/// <param name="num">num</param>
		public ServerResult BuyGoods(int shopTypeID, long shopGoodsID, int num)
		{
			// shopGoodsID is a long, unlike the int goodsItemID of AutoBuyGoods, and is boxed as a
			// long in the middle slot.
			object[] args = new object[3] { shopTypeID, shopGoodsID, num };
			return this.SS.Send(P_BuyGoods, args);
		}
		
		/// <summary>
		/// 查询商店信息
		/// </summary>
		/// <param name="shopTypeID">商店类型</param>
		public ServerResult GetShopInfo(int shopTypeID)
		{
			object[] args = new object[1] { shopTypeID };
			return this.SS.Send(P_GetShopInfo, args);
		}
		
		/// <summary>
		/// 获取多个商店信息
		/// </summary>
		/// <param name="shopTypeIDs">商店类型ID</param>
		public ServerResult GetShopInfos(string shopTypeIDs)
		{
			// Several shop types travel as one string; its format is left to the caller and is not
			// checked here.
			object[] args = new object[1] { shopTypeIDs };
			return this.SS.Send(P_GetShopInfos, args);
		}
		
		/// <summary>
		/// 批量购买
		/// </summary>
		/// <param name="shopTypeID">shopTypeID</param>
		/// <param name="shoppingCar">shoppingCar</param>
		public ServerResult ShoppingCar(int shopTypeID, Assets.Src.SG.Server.DTO.ShoppingCarDTO shoppingCar)
		{
			// The cart DTO is sent as a single second element rather than expanded into separate
			// arguments.
			object[] args = new object[2] { shopTypeID, shoppingCar };
			return this.SS.Send(P_ShoppingCar, args);
		}
    }
}
