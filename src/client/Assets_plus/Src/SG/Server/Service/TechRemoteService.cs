/*
 * Client wrappers for tech donations. Contribute sends the tech item and donation type,
 * GetTechInstitute sends an empty array, and both return the ServerResult from SS.Send.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// TechRemoteService
    /// </summary>
    public class TechRemoteService : RemoteService
    {
        public const int P_Contribute = 106601;
		public const int P_GetTechInstitute = 106602;
    
		
		/// <summary>
		/// 捐献
		/// </summary>
		/// <param name="techItemID">科技项ID</param>
		/// <param name="contributeTypeID">捐献类型ID</param>
		public ServerResult Contribute(int techItemID, int contributeTypeID)
		{
			// Order matters: techItemID must precede contributeTypeID in the array.
			object[] args = new object[2] { techItemID, contributeTypeID };
			return this.SS.Send(P_Contribute, args);
		}
		
		/// <summary>
		/// 查询捐献馆
		/// </summary>
		public ServerResult GetTechInstitute()
		{
			object[] args = new object[0];
			return this.SS.Send(P_GetTechInstitute, args);
		}
    }
}
