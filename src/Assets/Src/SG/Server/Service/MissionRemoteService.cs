using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 任务系统服务器接口
    /// </summary>
    public class MissionRemoteService : RemoteService
    {
        /// <summary>
        /// 获取任务包
        /// </summary>
        public const int P_GetMissionPack = 108207;

        /// <summary>
        /// 领取奖励
        /// </summary>
        public const int P_ReceiveAward = 108202;

        /// <summary>
        /// 领取奖励且接取新任务
        /// </summary>
        public const int P_ReceiveAwardWith = 108208;

        /// <summary>
        /// 接受任务
        /// </summary>
        public const int P_Accept = 108201;

        /// <summary>
        /// 放弃任务
        /// </summary>
        public const int P_Abandon = 108203;

        /// <summary>
        /// 立即完成任务
        /// </summary>
        public const int P_FinishImmediate = 108204;

        /// <summary>
        /// 刷新任务
        /// </summary>
        public const int P_Refresh = 108205;

        /// <summary>
        /// 重置任务
        /// </summary>
        public const int P_Reset = 108206;

        /// <summary>
        /// 获取系统任务
        /// </summary>
        public const int P_GetSysMissions = 108209;

        /// <summary>
        /// 获取任务包
        /// </summary>
        /// <param name="packItemID">任务包所对应的物品ID</param>
        /// <returns></returns>
        public ServerResult GetMissionPack(int packItemID)
        {
            IList<object> args = new List<object> { packItemID };
            return SS.Send(P_GetMissionPack, args);
        }

        /// <summary>
        /// 领取任务奖励
        /// </summary>
        /// <param name="missItemID">任务对应的物品ID</param>
        /// <returns></returns>
        public ServerResult ReceiveAward(int missItemID)
        {
            IList<object> args = new List<object> { missItemID };
            return SS.Send(P_ReceiveAward, args);
        }
        /// <summary>
        /// 獲取任务奖励，且继续接取任务
        /// </summary>
        /// <param name="missItemID"></param>
        /// <param name="rewardItemID"></param>
        /// <returns></returns>
        public ServerResult ReceiveAwardWith(int missItemID, int rewardItemID)
        {
            IList<object> args = new List<object> { missItemID };
            args.Add(rewardItemID);
            return SS.Send(P_ReceiveAwardWith, args);
        }

        /// <summary>
        /// 接受任务
        /// </summary>
        /// <param name="missItemID">任务对应的物品ID</param>
        /// <returns></returns>
        public ServerResult Accept(int missItemID)
        {
            IList<object> args = new List<object> { missItemID };
            return SS.Send(P_Accept, args);
        }

        /// <summary>
        /// 立即放弃任务
        /// </summary>
        /// <param name="missItemID">任务对应的物品ID</param>
        /// <returns></returns>
        public ServerResult Abandon(int missItemID)
        {
            IList<object> args = new List<object> { missItemID };
            return SS.Send(P_Abandon, args);
        }

        /// <summary>
        /// 立即完成任务
        /// </summary>
        /// <param name="missItemID">任务对应的物品ID</param>
        /// <returns></returns>
        public ServerResult FinishImmediate(int missItemID)
        {
            IList<object> args = new List<object> { missItemID };
            return SS.Send(P_FinishImmediate, args);
        }

        /// <summary>
        /// 刷新任务
        /// </summary>
        /// <param name="packItemID">任务包所对应的物品ID</param>
        /// <returns></returns>
        public ServerResult Refresh(int packItemID)
        {
            IList<object> args = new List<object> { packItemID };
            return SS.Send(P_Refresh, args);
        }

        /// <summary>
        /// 重置任务使之回归未到达时效状态重做
        /// </summary>
        /// <param name="missItemID">任务对应的物品ID</param>
        /// <returns></returns>
        public ServerResult Reset(int missItemID)
        {
            IList<object> args = new List<object> { missItemID };
            return SS.Send(P_Reset, args);
        }

        /// <summary>
        /// 获取系统任务
        /// </summary>
        /// <returns></returns>
        public ServerResult GetSysMissions()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_GetSysMissions, args);
        }
    }
}
