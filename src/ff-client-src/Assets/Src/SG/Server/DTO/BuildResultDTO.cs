/*
 * Pairs a BuildingDTO with a BuildQueueDTO at tags 1 and 2, id 10700400; a fresh instance holds
 * null in both references.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10700400)]
	public class BuildResultDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public BuildingDTO building;


		[ProtoExField(2)]
		public BuildQueueDTO buildQueue;


		public BuildResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BuildResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10700400; }
		}
	}
}
