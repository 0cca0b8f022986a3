/*
 * Holds a long id, a CapacityDTO list, a long list dependSuppliers, the bools timeout and
 * aboutPower and a long remainTime under tags 1 to 6, id 10040100; BuildingDTO and ArmStoreDTO
 * each nest one.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10040100)]
	public class CapacityItemDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long id;


		[ProtoExField(2)]
		public List<CapacityDTO> capacities;


		[ProtoExField(3)]
		public List<long> dependSuppliers;


		[ProtoExField(4)]
		public bool timeout;


		[ProtoExField(5)]
		public long remainTime;


		[ProtoExField(6)]
		public bool aboutPower;
		

		public CapacityItemDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapacityItemDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10040100; }
		}
	}
}
