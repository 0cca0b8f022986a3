/*
 * Goods entry that pairs an int itemID with a long number, as fields 1 and 2; GoodsListDTO and
 * GoodsUseDTO both use it.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10560100)]
	public class GoodsDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public long number;
		

		public GoodsDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GoodsDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10560100; }
		}
	}
}
