/*
 * Wraps one FriendDTO together with a gain flag as fields 1 and 2; FriendListDTO.giftList holds
 * these.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11090300)]
	public class FriendGiftDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public FriendDTO friend;
		

		[ProtoExField(2)]
		public bool gain;
		

		public FriendGiftDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FriendGiftDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11090300; }
		}
	}
}
