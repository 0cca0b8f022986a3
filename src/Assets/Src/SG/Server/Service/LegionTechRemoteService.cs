/*
 * Sends the two legion tech institute requests, a donation and an info query. Each method builds a
 * fresh argument list and returns SS.Send's ServerResult unchanged.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 军团科技研究院服务器端接口
    /// </summary>
    public class LegionTechRemoteService : RemoteService
    {
        /// <summary>
        /// 捐赠协议号
        /// </summary>
        public const int P_Contribute = 106601;
        /// <summary>
        /// 获取科技研究院信息协议号
        /// </summary>
        public const int P_GetTechInstitute = 106602;

        /// <summary>
        /// 军团科技研究院捐赠
        /// </summary>
        /// <param name="techItemID">科技项目ID</param>
        /// <param name="contributeTypeID">捐献物品类型ID</param>
        /// <returns></returns>
        public ServerResult Contribute(int techItemID, int contributeTypeID)
        {
            // Tech item ID goes first and contribution type second; Contribute(5, 2) yields [5,
            // 2]. Both are ints, so swapping the arguments at a call site still compiles but sends
            // the values in the wrong positions.
            IList<object> args = new List<object>
            {
                techItemID,
                contributeTypeID
            };
            return SS.Send(P_Contribute, args);
        }

        /// <summary>
        /// 获取科技研究院信息
        /// </summary>
        /// <returns></returns>
        public ServerResult GetTechInstitute()
        {
            // The info query has no parameters and passes an empty list, not null.
            IList<object> args = new List<object>();
            return SS.Send(P_GetTechInstitute, args);
        }
    }
}
