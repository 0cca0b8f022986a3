using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 君主功能远程服务
    /// </summary>
    public class LeaderRemoteService : RemoteService
    {
        /// <summary>
        /// 晋升某个官衔（留给服务器实现）
        /// </summary>
        public const int P_Promotion = 105101;
        /// <summary>
        /// 获取声望奖励
        /// </summary>
        public const int P_GainFame = 105102;
        /// <summary>
        /// 升级领导力奖励
        /// </summary>
        public const int P_UpgradeLeadership = 105103;
        /// <summary>
        /// 领取战功
        /// </summary>
        public const int P_AwardExploit = 105104;
        /// <summary>
        /// 获取头像列表
        /// </summary>
        public const int P_GetHeadList = 105105;
        /// <summary>
        /// 更改游戏设置
        /// </summary>
        public const int P_ChangeGameSetup = 105106;
        /// <summary>
        /// 头像更换
        /// </summary>
        public const int P_ChangeHead = 105107;
        /// <summary>
        /// 头像挂件更换
        /// </summary>
        public const int P_ChangeHeadPendant = 105108;
        /// <summary>
        /// 获取玩家信息
        /// </summary>
        public const int P_GetPlayerInfo = 105109;
        /// <summary>
        /// 领取新手礼包
        /// </summary>
        public const int P_GainNovicePacks = 105110;

        /// <summary>
        /// 晋升某个官衔（留给服务器实现）
        /// </summary>
        /// <returns></returns>
        public ServerResult Promotion()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_Promotion, args);
        }

        /// <summary>
        /// 获得声望
        /// </summary>
        /// <returns></returns>
        public ServerResult GainFame()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GainFame, args);
        }

        /// <summary>
        /// 升级领导力
        /// </summary>
        /// <param name="typeID"></param>
        /// <returns></returns>
        public ServerResult UpgradeLeadership(int typeID)
        {
            IList<object> args = new List<object>() { typeID };
            return SS.Send(P_UpgradeLeadership, args); 
        }

        /// <summary>
        /// 领取战功
        /// </summary>
        /// <param name="typeID"></param>
        /// <returns></returns>
        public ServerResult AwardExploit(int typeID)
        {
            IList<object> args = new List<object>() { typeID };
            return SS.Send(P_AwardExploit, args); 
        }

        /// <summary>
        /// 获取君主头像列表
        /// </summary>
        /// <returns></returns>
        public ServerResult GetHeadList()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GetHeadList, args); 
        }

        /// <summary>
        /// 更改游戏设置
        /// </summary>
        /// <returns></returns>
        public ServerResult ChangeGameSetup(int typeID,bool open)
        {
            IList<object> args = new List<object>() { typeID,open };
            return SS.Send(P_ChangeGameSetup, args); 
        }

        /// <summary>
        /// 头像更换
        /// </summary>
        /// <param name="headID"></param>
        /// <returns></returns>
        public ServerResult ChangeHead(int headID)
        {
            IList<object> args = new List<object>() { headID };
            return SS.Send(P_ChangeHead, args); 
        }

        /// <summary>
        /// 头像挂件更换
        /// </summary>
        /// <param name="pendantID"></param>
        /// <returns></returns>
        public ServerResult ChangeHeadPendant(int pendantID)
        {
            IList<object> args = new List<object>() { pendantID };
            return SS.Send(P_ChangeHeadPendant, args); 
        }

        /// <summary>
        /// 获取玩家信息
        /// </summary>
        /// <param name="targetPlayerID"></param>
        /// <returns></returns>
        public ServerResult GetPlayerInfo(long targetPlayerID)
        {
            IList<object> args = new List<object>() { targetPlayerID };
            return SS.Send(P_GetPlayerInfo, args); 
        }

        /// <summary>
        /// 新手礼包
        /// </summary>
        /// <returns></returns>
        public ServerResult GainNovicePacks()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GainNovicePacks, args); 
        }
    }
}
