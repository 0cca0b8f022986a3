/*
 * Carries the BuildingDTO list at tag 1 beside a BuildQueueListDTO at tag 2, id 10700001, so
 * buildings and their queues come in one message.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10700001)]
	public class BuildingListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<BuildingDTO> buildingList;


		[ProtoExField(2)]
		public BuildQueueListDTO buildQueueList;


		public BuildingListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BuildingListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10700001; }
		}
	}
}
