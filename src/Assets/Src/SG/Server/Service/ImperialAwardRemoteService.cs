/*
 * Sends the single imperial-award request, wrapping the item ID in a one-element list for SS.Send
 * and returning its ServerResult unchanged.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 封赏功能服务
    /// </summary>
    public class ImperialAwardRemoteService : RemoteService
    {
        /// <summary>
        /// 领取封赏
        /// </summary>
        public const int P_GainAward = 111201;

        /// <summary>
        /// 获取奖励
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public ServerResult GainAward(int itemID)
        {
            // itemID is not checked here, so zero or negative values are sent as given.
            IList<object> args = new List<object>() { itemID };
            return SS.Send(P_GainAward, args);
        }
    }
}
