/*
 * Client wrappers for skill requests, each packing its parameters into an object array for SS.Send
 * along with its P_ code and returning the ServerResult.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// RoleSkillRemoteService
    /// </summary>
    public class RoleSkillRemoteService : RemoteService
    {
        public const int P_ResetSkill = 110102;
		public const int P_UpgradeSkill = 110101;
    
		
		/// <summary>
		/// 重置技能
		/// </summary>
		public ServerResult ResetSkill()
		{
			object[] args = new object[0];
			return this.SS.Send(P_ResetSkill, args);
		}
		
		/// <summary>
		/// 升级技能
		/// </summary>
		/// <param name="itemID">技能项ID</param>
		/// <param name="autoBuy">自动购买技能点</param>
		public ServerResult UpgradeSkill(int itemID, bool autoBuy)
		{
			// autoBuy is boxed as a bool in the second slot, after itemID.
			object[] args = new object[2] { itemID, autoBuy };
			return this.SS.Send(P_UpgradeSkill, args);
		}
    }
}
