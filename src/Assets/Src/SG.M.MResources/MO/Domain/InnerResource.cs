/*
 * Internal update hooks of a resource Item, letting services apply server data, change deltas, and
 * protect and produce numbers.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MResources.Domain {
	/// <summary>
	/// 资源的内部更新接口（ResourcesService、WRService 更新服务器数据用）
	/// </summary>
	internal interface InnerResource : Item {
		void UpdateResources(ResourcesDTO dto);

		void UpdateResourcesAlter(ResourcesAlterDTO dto);

		void UpdateProtectNum(long num);

		void UpdateProduceNum(long num);
	}
}
