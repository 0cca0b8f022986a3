/*
 * Client wrapper for the soldier dial: Turn puts the type ID in a one-element array and forwards
 * it with P_Turn to SS.Send, returning the ServerResult.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// SoldierDialRemoteService
    /// </summary>
    public class SoldierDialRemoteService : RemoteService
    {
        public const int P_Turn = 111505;
    
		
		/// <summary>
		/// 使用转盘
		/// </summary>
		/// <param name="turnTypeID">转盘奖励类型ID</param>
		public ServerResult Turn(int turnTypeID)
		{
			object[] args = new object[1] { turnTypeID };
			return this.SS.Send(P_Turn, args);
		}
    }
}
