/*
 * Wraps CapacityItemDTO entries in capacityItems at tag 1, id 10040200; a new instance leaves the
 * list null, and DTOID forwards to _DTOID_.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10040200)]
	public class CapacityItemListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<CapacityItemDTO> capacityItems;
		

		public CapacityItemListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapacityItemListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10040200; }
		}
	}
}
