/*
 * Friend entry with a player ID, name, head and level plus a canPresent flag, as fields 1 to 5;
 * FriendListDTO and FriendGiftDTO both embed it.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11090100)]
	public class FriendDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long playerID;
		

		[ProtoExField(2)]
		public string playerName;
		

		[ProtoExField(3)]
		public int playerHead;
		

		[ProtoExField(4)]
		public int playerLevel;
		

		[ProtoExField(5)]
		public bool canPresent;
		

		public FriendDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FriendDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11090100; }
		}
	}
}
