/*
 * Holds a long id, the ints itemID, level and buildingTypeID, a nested CapacityItemDTO and a long
 * buildCD under tags 1 to 6, id 10700000; BuildingListDTO and BuildResultDTO embed it.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10700000)]
	public class BuildingDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long id;


		[ProtoExField(2)]
		public int itemID;


		[ProtoExField(3)]
		public int level;


		[ProtoExField(4)]
		public int buildingTypeID;


		[ProtoExField(5)]
		public CapacityItemDTO capacityItem;


		[ProtoExField(6)]
		public long buildCD;


		public BuildingDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BuildingDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10700000; }
		}
	}
}
