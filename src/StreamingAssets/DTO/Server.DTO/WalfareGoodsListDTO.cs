/*
 * Serializable message holding a list of WalfareGoodsDTO entries as field 1, with protocol ID
 * 10780200.
 */
using FF.ProtoEx;

using System;
using System.Collections.Generic;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10780200)]
	public class WalfareGoodsListDTO : Assets.Src.SG.System.DTO
	{
		int Assets.Src.SG.System.DTO.DTOID { get { return _DTOID_; } }

		public static int _DTOID_ { get { return 10780200; } }

		[ProtoExField(1)]
		public List<WalfareGoodsDTO> goodses;

	}
}
