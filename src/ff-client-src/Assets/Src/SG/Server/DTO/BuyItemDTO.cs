/*
 * Holds an int itemID and a long num at tags 1 and 2, id 11050500, returned by both DTOID getters.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11050500)]
	public class BuyItemDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;


		[ProtoExField(2)]
		public long num;


		public BuyItemDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BuyItemDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11050500; }
		}
	}
}
