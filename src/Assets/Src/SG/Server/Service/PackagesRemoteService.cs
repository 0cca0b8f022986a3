/*
 * Sends the package requests for using, decomposing and composing goods. Each method builds a
 * fresh object list from its parameters in declaration order and returns the ServerResult of
 * SS.Send unchanged. Decompose sends a DTO as its one element; the other two send plain ints.
 */
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 包裹服务
    /// </summary>
    public class PackagesRemoteService : RemoteService
    {
        /// <summary>
        /// 使用物品
        /// </summary>
        public const int P_UseGoods=105601;

        /// <summary>
        /// 分解物品
        /// </summary>
        public const int P_Decompose = 105603;
        
        /// <summary>
        /// 合成物品
        /// </summary>
        public const int P_Compose = 105605;

        /// <summary>
        /// 使用物品
        /// </summary>
        /// <param name="goodsID"></param>
        /// <param name="useNum"></param>
        /// <param name="useType">玩家使用的类型。如果物品类型的特殊类型ID为16（群雄逐鹿入场券），那么1为主场/2为客场，获得主场或客场的上阵次数。</param>
        /// <returns></returns>
        public ServerResult UseGoods(int goodsID, int useNum, int useType)
        {
            // All three values are always sent in the order goods ID, count, use type, so callers
            // must supply useType even for goods where it has no special meaning.
            IList<object> args = new List<object>() { goodsID, useNum,useType };
            return SS.Send(P_UseGoods, args);
        }

        /// <summary>
        /// 分解物品
        /// </summary>
        /// <returns></returns>
        public ServerResult Decompose(DecomposeGoodsListDTO goodsList)
        {
            IList<object> args = new List<object>() { goodsList };
            // The whole DecomposeGoodsListDTO is one element; a null list object is appended as
            // null rather than rejected here.
            return SS.Send(P_Decompose, args);
        }
        
        /// <summary>
        /// 合成物品
        /// </summary>
        /// <returns></returns>
        public ServerResult Compose(int goodsItemID,int number)
        {
            IList<object> args = new List<object>() { goodsItemID,number };
            // Goods item ID comes first and the count second; Compose(40, 3) yields [40, 3], and
            // no check stops a count of zero.
            return SS.Send(P_Compose, args);
        }
    }
}
