/*
 * Holds an int itemID, a list of long wornEquips and a nested CapacityItemDTO under tags 1 to 3,
 * id 10570300; ArmStoreListDTO holds a list of these.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10570300)]
	public class ArmStoreDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;


		[ProtoExField(2)]
		public List<long> wornEquips;


		[ProtoExField(3)]
		public CapacityItemDTO capacityItem;


		public ArmStoreDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ArmStoreDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10570300; }
		}
	}
}
