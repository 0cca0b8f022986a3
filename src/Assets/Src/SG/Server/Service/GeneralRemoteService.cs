using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 武将功能服务器端接口
    /// </summary>
    public class GeneralRemoteService : RemoteService
    {
        /// <summary>
        /// 武将培养
        /// </summary>
        public const int P_Training = 108908;

        /// <summary>
        /// 武将招募
        /// </summary>
        public const int P_Recruit = 108904;

        /// <summary>
        /// 武将晋阶
        /// </summary>
        public const int P_Advance = 108909;

        /// <summary>
        /// 开启地点条件状态
        /// </summary>
        public const int P_OpenPlace = 108905;

        /// <summary>
        /// 武将技能升级
        /// </summary>
        public const int P_UpgradeSkill = 108903;

        /// <summary>
        /// 武将升星
        /// </summary>
        public const int P_UpgradeGeneralStar = 108902;

        /// <summary>
        /// 购买培养队列
        /// </summary>
        public const int P_BuyTrainingQueue = 108907;

        /// <summary>
        /// 开启武将之墓
        /// </summary>
        public const int P_OpenGeneralTreasure = 108906;
        /// <summary>
        /// 武将培养
        /// </summary>
        /// <param name="generalItemID"></param>
        /// <param name="trainingTypeID"></param>
        /// <param name="intensityID"></param>
        /// <returns></returns>
        public ServerResult Training(int generalItemID, int trainingTypeID, int intensityID)
        {
            IList<object> args = new List<object>
            {
                generalItemID,
                trainingTypeID,
                intensityID
            };
            return SS.Send(P_Training, args);
        }
        /// <summary>
        /// 武将招募
        /// </summary>
        /// <param name="generalItemID"></param>
        /// <returns></returns>
        public ServerResult Recruit(int generalItemID)
        {
            IList<object> args = new List<object> { generalItemID };
            return SS.Send(P_Recruit, args);
        }

        /// <summary>
        /// 武将晋阶
        /// </summary>
        /// <param name="generalItemID"></param>
        /// <returns></returns>
        public ServerResult Advance(int generalItemID, CostStuffListDTO costGoodsList)
        {
            IList<object> args = new List<object> { generalItemID, costGoodsList };
            return SS.Send(P_Advance, args);
        }

        /// <summary>
        /// 开启地点
        /// </summary>
        /// <param name="placeID"></param>
        /// <returns></returns>
        public ServerResult OpenPlace(int placeID)
        {
            IList<object> args = new List<object> { placeID };
            return SS.Send(P_OpenPlace, args);
        }

        /// <summary>
        /// 武将技能升级
        /// </summary>
        /// <param name="generalItemID"></param>
        /// <param name="skillItemID"></param>
        /// <param name="costGoodsList"></param>
        /// <returns></returns>
        public ServerResult UpgradeSkill(int generalItemID, int skillItemID, CostStuffListDTO costGoodsList)
        {
            IList<object> args = new List<object> { generalItemID, skillItemID, costGoodsList };
            return SS.Send(P_UpgradeSkill, args);
        }

        /// <summary>
        /// 武将升星
        /// </summary>
        /// <param name="generalItemID"></param>
        /// <returns></returns>
        public ServerResult UpgradeGeneralStar(int generalItemID)
        {
            IList<object> args = new List<object> { generalItemID };
            return SS.Send(P_UpgradeGeneralStar, args);
        }

        /// <summary>
        /// 购买培养队列
        /// </summary>
        /// <returns></returns>
        public ServerResult BuyTrainingQueue()
        {
            IList<object> args = new List<object>();
            return SS.Send(P_BuyTrainingQueue, args);
        }

        /// <summary>
        /// 开启武将之墓
        /// </summary>
        /// <param name="openTypeID"></param>
        /// <returns></returns>
        public ServerResult OpenGeneralTreasure(int openTypeID)
        {
            IList<object> args = new List<object>() { openTypeID };
            return SS.Send(P_OpenGeneralTreasure, args);
        }
    }
}
