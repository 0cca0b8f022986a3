/*
 * Result contract that carries a list of long values and a gainTimes int as fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11090400)]
	public class GainGiftResultDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// friendList here holds long values, unlike FriendListDTO.friendList, which holds
		/// FriendDTO objects.
		/// </summary>
		[ProtoExField(1)]
		public List<long> friendList;
		

		[ProtoExField(2)]
		public int gainTimes;
		

		public GainGiftResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GainGiftResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11090400; }
		}
	}
}
