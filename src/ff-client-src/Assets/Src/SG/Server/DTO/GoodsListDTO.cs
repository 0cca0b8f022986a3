/*
 * Wraps a list of GoodsDTO as field 1; GameDTO carries it as goodsList.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10560200)]
	public class GoodsListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<GoodsDTO> goodsList;
		

		public GoodsListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GoodsListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10560200; }
		}
	}
}
