/*
 * Sends the legion welfare requests: claiming welfare, allocating goods to a member, reading
 * welfare details, and claiming the daily welfare. Each method creates a new object list, appends
 * its parameters in order, and returns the ServerResult from SS.Send unchanged. Only
 * AllocateWelfare carries arguments; the other three send empty lists and differ only by protocol
 * code.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 军团福利功能服务
    /// </summary>
    public class LegionWelfareRemoteService : RemoteService
    {
        /// <summary>
        /// 接收福利
        /// </summary>
        public const int P_ReceiveWelfare = 107801;
        /// <summary>
        /// 分配福利
        /// </summary>
        public const int P_AllocateWelfare = 107802;
        /// <summary>
        /// 获取军团福利详细信息
        /// </summary>
        public const int P_GetLegionWelfareInfo = 107803;
        /// <summary>
        /// 接收每日军团福利
        /// </summary>
        public const int P_ReceiveActiveWelfare = 107804;

        /// <summary>
        /// 接收福利
        /// </summary>
        public ServerResult ReceiveWelfare()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_ReceiveWelfare, args);
        }

        /// <summary>
        /// 福利分配
        /// </summary>
        public ServerResult AllocateWelfare(int goodsItemID, int num, long targetID)
        {
            // The order is goods item ID, count, then target player ID boxed as a long;
            // AllocateWelfare(30, 5, 9001) yields [30, 5, 9001L]. num is not checked here, so zero
            // or negative counts are sent as given.
            IList<object> args = new List<object>();
            args.Add(goodsItemID);
            args.Add(num);
            args.Add(targetID);
            return SS.Send(P_AllocateWelfare, args);
        }

        /// <summary>
        ///  获取军团福利详细信息
        /// </summary>
        public ServerResult GetLegionWelfareInfo()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GetLegionWelfareInfo, args);
        }

        /// <summary>
        /// 接收每日军团福利
        /// </summary>
        public ServerResult ReceiveActiveWelfare()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_ReceiveActiveWelfare, args);
        }
    }
}
