/*
 * Builds the one request for fetching stored group-war battle rounds and returns the ServerResult
 * of SS.Send as is.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 群雄逐鹿服务器端接口
    /// </summary>
    public class GroupWarRemoteService : RemoteService
    {
        /// <summary>
        /// 获取服务端存储的战斗记录
        /// </summary>
        public const int P_GetGroupWarRounds = 105301;

        /// <summary>
        /// 获取服务端存储的战斗记录
        /// </summary>
        /// <param name="warResultID">战斗ID</param>
        /// <returns></returns>
        public ServerResult GetGroupWarRounds(string warResultID, int startRound, int roundsNum)
        {
            // The values go in the order result ID, start round, round count; for example
            // GetGroupWarRounds(id, 1, 10) sends [id, 1, 10]. Reordering the initializer changes
            // which value sits in each position.
            IList<object> args = new List<object>
            {
                warResultID, 
                startRound, 
                roundsNum,
            };
            return SS.Send(P_GetGroupWarRounds, args);
        }
        
    }
}
