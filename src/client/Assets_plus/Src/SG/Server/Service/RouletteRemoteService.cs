/*
 * Client wrappers for roulette requests: GetRoulette sends no arguments and Turn sends only the
 * type ID, both through SS.Send with their own P_ codes.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// RouletteRemoteService
    /// </summary>
    public class RouletteRemoteService : RemoteService
    {
        public const int P_GetRoulette = 106002;
		/// <summary>
		/// Shares its name with SoldierDialRemoteService.P_Turn but has a different value, so the
		/// two Turn calls are distinct requests.
		/// </summary>
		public const int P_Turn = 106001;
    
		
		/// <summary>
		/// 获取轮盘活动中的轮盘奖励
		/// </summary>
		public ServerResult GetRoulette()
		{
			object[] args = new object[0];
			return this.SS.Send(P_GetRoulette, args);
		}
		
		/// <summary>
		/// 使用轮盘
		/// </summary>
		/// <param name="turnTypeID">转轮奖励类型ID</param>
		public ServerResult Turn(int turnTypeID)
		{
			object[] args = new object[1] { turnTypeID };
			return this.SS.Send(P_Turn, args);
		}
    }
}
