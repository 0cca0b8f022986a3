/*
 * One goods entry under contract 10560500 with a long id, an int itemID and an int number, the
 * same fields as CostStuffDTO.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10560500)]
	public class DecomposeGoodsDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long id;
		

		[ProtoExField(2)]
		public int itemID;
		

		[ProtoExField(3)]
		public int number;
		

		public DecomposeGoodsDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DecomposeGoodsDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10560500; }
		}
	}
}
