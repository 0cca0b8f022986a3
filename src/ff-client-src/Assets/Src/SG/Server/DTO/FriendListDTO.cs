/*
 * Carries a FriendDTO list, a FriendGiftDTO list and an int gainTimes count, numbered 1 to 3.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11090200)]
	public class FriendListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<FriendDTO> friendList;
		

		[ProtoExField(2)]
		public List<FriendGiftDTO> giftList;
		

		/// <summary>
		/// A field with the same name and type also appears in GainGiftResultDTO.
		/// </summary>
		[ProtoExField(3)]
		public int gainTimes;
		

		public FriendListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FriendListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11090200; }
		}
	}
}
