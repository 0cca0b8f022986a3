/*
 * Client wrappers for opening two kinds of treasure box. Both methods take the same pair of box
 * type and open type and differ only in the P_ code they pass to SS.Send.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// TreasureBoxRemoteService
    /// </summary>
    public class TreasureBoxRemoteService : RemoteService
    {
        public const int P_OpenEquipTreasure = 110502;
		public const int P_OpenHuntTreasure = 110501;
    
		
		/// <summary>
		/// 开启装备宝箱
		/// </summary>
		/// <param name="boxTypeID">宝箱类型</param>
		/// <param name="openTypeID">开启类型</param>
		public ServerResult OpenEquipTreasure(int boxTypeID, int openTypeID)
		{
			object[] args = new object[2] { boxTypeID, openTypeID };
			// Because the signatures match, calling the wrong method still compiles, and only the
			// code passed to Send tells the two requests apart.
			return this.SS.Send(P_OpenEquipTreasure, args);
		}
		
		/// <summary>
		/// 开启Npc宝箱
		/// </summary>
		/// <param name="boxTypeID">宝箱类型</param>
		/// <param name="openTypeID">开启类型</param>
		public ServerResult OpenHuntTreasure(int boxTypeID, int openTypeID)
		{
			object[] args = new object[2] { boxTypeID, openTypeID };
			return this.SS.Send(P_OpenHuntTreasure, args);
		}
    }
}
