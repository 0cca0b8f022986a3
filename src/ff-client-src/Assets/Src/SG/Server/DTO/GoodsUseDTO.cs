/*
 * Pairs one GoodsDTO in useGoods with a list of GoodsDTO in goods, as fields 1 and 2, so both use
 * the same entry shape.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10560400)]
	public class GoodsUseDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public GoodsDTO useGoods;
		

		[ProtoExField(2)]
		public List<GoodsDTO> goods;
		

		public GoodsUseDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GoodsUseDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10560400; }
		}
	}
}
