/*
 * Buys a gift by placing the gift item ID alone in an array and passing it with P_BuyGift to
 * SS.Send, returning the result as is.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// VipRemoteService
    /// </summary>
    public class VipRemoteService : RemoteService
    {
        public const int P_BuyGift = 105401;
    
		
		/// <summary>
		/// 购买礼包
		/// </summary>
		/// <param name="giftItemID">礼包ID</param>
		public ServerResult BuyGift(int giftItemID)
		{
			object[] args = new object[1] { giftItemID };
			return this.SS.Send(P_BuyGift, args);
		}
    }
}
