using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 邀请功能 服务器端 服务
    /// </summary>
    public class InvitationRemoteService : RemoteService
    {
        /// <summary>
        /// 静态常量 获取邀请次数和荣誉奖励次数
        /// </summary>
        public const int P_GetRewardTimes = 107101;
        /// <summary>
        /// 静态常量 邀请好友
        /// </summary>
        public const int P_Invite = 107102;


        /// <summary>
        /// 获取邀请次数和荣誉奖励次数
        /// </summary>
        /// <returns></returns>
        public ServerResult GetRewardTimes()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GetRewardTimes, args);
        }
        /// <summary>
        /// 邀请好友
        /// </summary>
        /// <returns></returns>
        public ServerResult Invite(StringListDTO invitees)
        {
            IList<object> args = new List<object>() { invitees };
            return SS.Send(P_Invite, args);
        }
    }
}
