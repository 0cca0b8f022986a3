/*
 * Sends the copper-coin gift requests. Each method wraps its one int argument in a new one-element
 * object list and passes it, with one of the three protocol codes below, to SS.Send, returning
 * that ServerResult unchanged. The class keeps no state, so the calls need no set order on this
 * side.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 铜钱礼包服务
    /// </summary>
    public class GiftRemoteService : RemoteService
    {
        /// <summary>
        /// 获取所有铜钱类型礼包
        /// </summary>
        public const int P_GetGiftListInfo = 111003;
        /// <summary>
        /// 购买铜钱礼包
        /// </summary>
        public const int P_BuyGift = 111001;
        /// <summary>
        /// 领取铜钱礼包
        /// </summary>
        public const int P_GainGift = 111002;

        public ServerResult GetGiftListInfo(int typeID)
        {
            IList<object> args = new List<object> { typeID };
            // GetGiftListInfo and BuyGift both send a type ID, while GainGift sends a gift ID, so
            // the value given must match the kind of ID each call names.
            return SS.Send(P_GetGiftListInfo, args);
        }

        public ServerResult BuyGift(int typeID)
        {
            IList<object> args = new List<object>() { typeID };
            return SS.Send(P_BuyGift, args);
        }

        public ServerResult GainGift(int giftID)
        {
            IList<object> args = new List<object>() { giftID };
            return SS.Send(P_GainGift, args);
        }
    }
}
