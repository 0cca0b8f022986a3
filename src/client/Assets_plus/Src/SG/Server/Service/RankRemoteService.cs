/*
 * Client wrappers for ranking requests. Every method builds an object array from its parameters in
 * declaration order and hands it, with its P_ code, to SS.Send, returning the ServerResult as is.
 * Paged queries take the page number and page size as the last two elements, and no range checks
 * happen on this side.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// RankRemoteService
    /// </summary>
    public class RankRemoteService : RemoteService
    {
        /// <summary>
        /// Codes are listed by method name, not by value; each is read only by its matching method.
        /// </summary>
        public const int P_GainActivityRankReward = 110606;
		public const int P_GainRankingReward = 110602;
		public const int P_GetActivityRankList = 110605;
		public const int P_GetActivityRankListAward = 110607;
		public const int P_GetPeakednessRankList = 110603;
		public const int P_GetRankList = 110601;
		public const int P_SharePeakednessRankList = 110604;
    
		
		/// <summary>
		/// 领取活动排行榜奖励
		/// </summary>
		/// <param name="activityID">活动ID</param>
		/// <param name="awardID">奖励ID</param>
		public ServerResult GainActivityRankReward(int activityID, int awardID)
		{
			object[] args = new object[2] { activityID, awardID };
			return this.SS.Send(P_GainActivityRankReward, args);
		}
		
		/// <summary>
		/// 获取排行榜奖励
		/// </summary>
		/// <param name="awardTypeID">奖励类型编号</param>
		public ServerResult GainRankingReward(int awardTypeID)
		{
			object[] args = new object[1] { awardTypeID };
			return this.SS.Send(P_GainRankingReward, args);
		}
		
		/// <summary>
		/// 获取活动排行榜
		/// </summary>
		/// <param name="activityID">活动ID</param>
		/// <param name="pageNum">第几页</param>
		/// <param name="pageSize">页数大小</param>
		public ServerResult GetActivityRankList(int activityID, int pageNum, int pageSize)
		{
			// Paging order is fixed: activityID, then pageNum, then pageSize; swapping the last
			// two would send the size as the page.
			object[] args = new object[3] { activityID, pageNum, pageSize };
			return this.SS.Send(P_GetActivityRankList, args);
		}
		
		/// <summary>
		/// 获取活动排行榜奖励
		/// </summary>
		/// <param name="activityID">活动ID</param>
		public ServerResult GetActivityRankListAward(int activityID)
		{
			object[] args = new object[1] { activityID };
			return this.SS.Send(P_GetActivityRankListAward, args);
		}
		
		/// <summary>
		/// 获取我的国家人气
		/// </summary>
		public ServerResult GetPeakednessRankList()
		{
			// Takes no parameters, so an empty array is sent.
			object[] args = new object[0];
			return this.SS.Send(P_GetPeakednessRankList, args);
		}
		
		/// <summary>
		/// 获取排行榜
		/// </summary>
		/// <param name="typeID">排行榜类型编号</param>
		/// <param name="pageNum">第几页</param>
		/// <param name="pageSize">页数大小</param>
		public ServerResult GetRankList(int typeID, int pageNum, int pageSize)
		{
			// Same layout as GetActivityRankList, but typeID takes the first slot; for example,
			// typeID 1, page 2, size 20 becomes {1, 2, 20}.
			object[] args = new object[3] { typeID, pageNum, pageSize };
			return this.SS.Send(P_GetRankList, args);
		}
		
		/// <summary>
		/// 分享我的国家人气
		/// </summary>
		/// <param name="typeID">类型编号</param>
		/// <param name="channelID">分享去的渠道，暂时为0，表示各种未知的渠道。</param>
		public ServerResult SharePeakednessRankList(int typeID, int channelID)
		{
			// channelID is passed through untouched; nothing here enforces the zero value the
			// parameter note mentions.
			object[] args = new object[2] { typeID, channelID };
			return this.SS.Send(P_SharePeakednessRankList, args);
		}
    }
}
