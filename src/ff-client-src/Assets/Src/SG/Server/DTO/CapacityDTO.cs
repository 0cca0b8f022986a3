/*
 * Pairs int capacity and int value at tags 1 and 2, id 10040000; CapacityItemDTO holds a list of
 * these.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10040000)]
	public class CapacityDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int capacity;
		

		[ProtoExField(2)]
		public int value;
		

		public CapacityDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapacityDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10040000; }
		}
	}
}
