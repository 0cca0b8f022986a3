/*
 * Serializable message pairing an item ID with a number, with protocol ID 10780100 returned by
 * both DTOID and _DTOID_.
 */
using FF.ProtoEx;

using System;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10780100)]
	public class WalfareGoodsDTO : Assets.Src.SG.System.DTO
	{
		int Assets.Src.SG.System.DTO.DTOID { get { return _DTOID_; } }

		public static int _DTOID_ { get { return 10780100; } }

		[ProtoExField(1)]
		public int itemID;

		[ProtoExField(2)]
		public int number;

	}
}
