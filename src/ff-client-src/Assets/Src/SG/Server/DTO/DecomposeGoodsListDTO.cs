/*
 * Wraps DecomposeGoodsDTO entries in goodsList under contract 10560600, and _DTOID_ returns the
 * same number.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10560600)]
	public class DecomposeGoodsListDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Same field name as in CostStuffListDTO, but with a different element type.
		/// </summary>
		[ProtoExField(1)]
		public List<DecomposeGoodsDTO> goodsList;
		

		public DecomposeGoodsListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DecomposeGoodsListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10560600; }
		}
	}
}
