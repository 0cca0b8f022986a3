/*
 * Sends the meal request, wrapping the meal type ID in a one-element list for SS.Send and
 * returning its ServerResult unchanged.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// 开门大吉服务
    /// </summary>
    public class MealRemoteService : RemoteService
    {
        /// <summary>
        /// 开门大吉
        /// </summary>
        public const int P_Meal = 120101;

        /// <summary>
        /// 开门大吉
        /// </summary>
        /// <param name="mealTypeID">餐的类型ID</param>
        /// <returns></returns>
        public ServerResult Meal(int mealTypeID)
        {
            // Whatever mealTypeID is passed is sent without range checks, including 0 or a
            // negative value.
            IList<object> args = new List<object> { mealTypeID };
            return SS.Send(P_Meal, args);
        }
    }
}
