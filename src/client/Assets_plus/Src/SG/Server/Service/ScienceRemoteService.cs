/*
 * Asks for the science list by passing P_GetScienceList and an empty argument array to SS.Send,
 * then returns its ServerResult unchanged.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// ScienceRemoteService
    /// </summary>
    public class ScienceRemoteService : RemoteService
    {
        public const int P_GetScienceList = 110201;
    
		
		/// <summary>
		/// 查询实验室科技列表
		/// </summary>
		public ServerResult GetScienceList()
		{
			object[] args = new object[0];
			return this.SS.Send(P_GetScienceList, args);
		}
    }
}
