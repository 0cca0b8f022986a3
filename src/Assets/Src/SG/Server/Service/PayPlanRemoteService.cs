/*
 * Sends the pay plan requests: placing an order, claiming a plan reward and claiming the paid-back
 * amount. Each method builds a new object list and returns the ServerResult from SS.Send
 * unchanged.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 充值计划服务器远程服务
    /// </summary>
    public class PayPlanRemoteService : RemoteService
    {
        /// <summary>
        /// 充值
        /// </summary>
        public const int P_Order = 109501;

        /// <summary>
        /// 充值计划领取奖励
        /// </summary>
        public const int P_ReceiveReward = 109502;

        /// <summary>
        /// 充值计划返还
        /// </summary>
        public const int P_ReceivePaidBack = 109503;

        /// <summary>
        /// 充值
        /// </summary>
        public ServerResult Order(int payPlanID)
        {
            IList<object> args = new List<object>();
            args.Add(payPlanID);
            // Order and ReceiveReward both send just the pay plan ID, so only the protocol code
            // separates placing an order from claiming its reward.
            return SS.Send(P_Order, args);
        }

        /// <summary>
        /// 充值计划领取奖励
        /// </summary>
        public ServerResult ReceiveReward(int payPlanID)
        {
            IList<object> args = new List<object>();
            args.Add(payPlanID);
            return SS.Send(P_ReceiveReward, args);
        }

        /// <summary>
        /// 充值计划返还
        /// </summary>
        public ServerResult ReceivePaidBack()
        {
            IList<object> args = new List<object>();
            // The paid-back claim names no plan and passes an empty list, not null.
            return SS.Send(P_ReceivePaidBack, args);
        }
    }
}
