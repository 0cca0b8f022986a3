/*
 * Client wrappers for resource top-up requests. The resource type travels as a string, and each
 * call forwards its array and P_ code to SS.Send, returning the result directly.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace Assets.Src.SG.Server.Service
{
    /// <summary>
    /// ResourcesRemoteService
    /// </summary>
    public class ResourcesRemoteService : RemoteService
    {
        public const int P_BuyResource = 110302;
		public const int P_GetBuyResourceCost = 110301;
    
		
		/// <summary>
		/// 补充资源
		/// </summary>
		/// <param name="resourcesType">资源类型</param>
		/// <param name="times">补充次数</param>
		public ServerResult BuyResource(string resourcesType, int times)
		{
			// times is sent as given, so zero or negative counts reach Send unchecked.
			object[] args = new object[2] { resourcesType, times };
			return this.SS.Send(P_BuyResource, args);
		}
		
		/// <summary>
		/// 获得补充资源的开销信息
		/// </summary>
		/// <param name="resourcesType">资源类型</param>
		public ServerResult GetBuyResourceCost(string resourcesType)
		{
			object[] args = new object[1] { resourcesType };
			return this.SS.Send(P_GetBuyResourceCost, args);
		}
    }
}
