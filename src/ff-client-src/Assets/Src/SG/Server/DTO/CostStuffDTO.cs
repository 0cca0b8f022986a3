/*
 * One cost entry under contract 10000500: an instance id, an item ID and a number, the same shape
 * as DecomposeGoodsDTO.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10000500)]
	public class CostStuffDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// id is long while itemID is int.
		/// </summary>
		[ProtoExField(1)]
		public long id;
		

		[ProtoExField(2)]
		public int itemID;
		

		[ProtoExField(3)]
		public int number;
		

		public CostStuffDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CostStuffDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10000500; }
		}
	}
}
