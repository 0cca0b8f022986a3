/*
 * Pairs an int itemType with a long expectValue under contract 10000400.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10000400)]
	public class DemandResultDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemType;
		

		/// <summary>
		/// Declared long, so expected values can exceed the int range.
		/// </summary>
		[ProtoExField(2)]
		public long expectValue;
		

		public DemandResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DemandResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10000400; }
		}
	}
}
