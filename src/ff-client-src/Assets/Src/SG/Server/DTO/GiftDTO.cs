/*
 * Gift entry that pairs an itemID with a gain flag as fields 1 and 2; GiftListDTO.giftList holds
 * these.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11110100)]
	public class GiftDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public bool gain;
		

		public GiftDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GiftDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11110100; }
		}
	}
}
