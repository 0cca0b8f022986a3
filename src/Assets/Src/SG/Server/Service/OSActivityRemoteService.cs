/*
 * Sends the server-opening activity requests: the info view, the rank award claim and the specials
 * purchase. Each method wraps its single int in a one-element list for SS.Send and returns that
 * ServerResult unchanged. No state is kept here, so the calls need no set order on this side.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 开服活动功能服务器端服务
    /// </summary>
    public class OSActivityRemoteService : RemoteService
    {
        /// <summary>
        /// 查看开服活动信息
        /// </summary>
        public const int P_GetOSActivityInfo = 111501;
        /// <summary>
        /// 领取开服活动排行奖励
        /// </summary>
        public const int P_GainRankAward = 111502;
        /// <summary>
        /// 购买特价商品
        /// </summary>
        public const int P_BuySpecials = 111503;

        /// <summary>
        /// 查看开服活动信息
        /// </summary>
        /// <returns></returns>
        public ServerResult GetOSActivityInfo(int dayNum)
        {
            // The info query is keyed by a day number rather than an activity ID, and dayNum is
            // sent without range checks.
            IList<object> args = new List<object>() { dayNum };
            return SS.Send(P_GetOSActivityInfo, args);
        }

        /// <summary>
        /// 领取开服活动排行奖励
        /// </summary>
        /// <returns></returns>
        public ServerResult GainRankAward(int awardID)
        {
            IList<object> args = new List<object>() { awardID };
            // awardID and, below, specialsID are each the only element of their lists; both are
            // ints, so passing one kind of ID where the other is expected still compiles.
            return SS.Send(P_GainRankAward, args);
        }

        /// <summary>
        /// 购买特价商品
        /// </summary>
        /// <returns></returns>
        public ServerResult BuySpecials(int specialsID)
        {
            IList<object> args = new List<object>() { specialsID };
            return SS.Send(P_BuySpecials, args);
        }
    }
}
