/*
 * Member entry with a long playerID, a string name, and int level and head values, as fields 1 to
 * 4.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10520300)]
	public class GroupWarMemberDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long playerID;
		

		[ProtoExField(2)]
		public string name;
		

		[ProtoExField(3)]
		public int level;
		

		[ProtoExField(4)]
		public int head;
		

		public GroupWarMemberDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GroupWarMemberDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10520300; }
		}
	}
}
