/*
 * Feeds pushed capacity data into the shared CapacityStore: Start subscribes to single-item and
 * list pushes, and both paths end in AddOrUpdateSupplier.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.Server.DTO;
using FF.Event;
using FF.Worker;

namespace Assets.Src.SG.System
{
	internal class CapacityService : BasicService
	{
		public CapacityService()
			: base()
		{
		}

		private void OnCapacityItemDTO(CapacityItemDTO dto)
		{
			CapacityStore.Ins.AddOrUpdateSupplier(dto);
		}

		private void OnCapacityItemListDTO(CapacityItemListDTO dto)
		{
			// Each list entry goes through the single-item handler, so list and single pushes
			// update the store the same way.
			dto.capacityItems.Stream().ForEach(
				(i) =>
				{
					OnCapacityItemDTO(i);
				});
		}

		protected override IEnumerator<Yieldable> Start()
		{
			ListenPush<CapacityItemDTO>(CapacityItemDTO._DTOID_, OnCapacityItemDTO);
			ListenPush<CapacityItemListDTO>(CapacityItemListDTO._DTOID_, OnCapacityItemListDTO);
			yield break;
		}

		protected override void Stop()
		{
		}
	}
}
