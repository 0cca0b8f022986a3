/*
 * Claims a timed award by sending the item ID in a one-element array with P_GainAward to SS.Send
 * and returning its ServerResult.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// TimeAwardRemoteService
    /// </summary>
    public class TimeAwardRemoteService : RemoteService
    {
        public const int P_GainAward = 111301;
    
		
		/// <summary>
		/// 获得奖励
		/// </summary>
		/// <param name="itemID">奖励项ID</param>
		public ServerResult GainAward(int itemID)
		{
			object[] args = new object[1] { itemID };
			return this.SS.Send(P_GainAward, args);
		}
    }
}
