/*
 * Client wrapper for repairing damaged soldiers, forwarding an ID list and an action type to
 * SS.Send under P_RepairDamagedSolder.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// SoldierRemoteService
    /// </summary>
    public class SoldierRemoteService : RemoteService
    {
        public const int P_RepairDamagedSolder = 111101;
    
		
		/// <summary>
		/// 修复损伤兵
		/// </summary>
		/// <param name="solderIDs">损伤兵ID列表</param>
		/// <param name="actionTypeID">兵处理类型</param>
		public ServerResult RepairDamagedSolder(string solderIDs, int actionTypeID)
		{
			// The IDs arrive as one string and are sent whole; any splitting or separator is up to
			// the caller.
			object[] args = new object[2] { solderIDs, actionTypeID };
			return this.SS.Send(P_RepairDamagedSolder, args);
		}
    }
}
