/*
 * Single-field contract that carries a string name under its own contract number.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10520200)]
	public class GroupWarCampDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public string name;
		

		public GroupWarCampDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GroupWarCampDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10520200; }
		}
	}
}
