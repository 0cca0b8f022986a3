/*
 * Carries itemID, state and a long exp, with the same names and types as GeneralDTO fields 1, 2
 * and 5, though exp is field 3 here.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10890200)]
	public class GeneralAlterDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public int state;
		

		[ProtoExField(3)]
		public long exp;
		

		public GeneralAlterDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GeneralAlterDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10890200; }
		}
	}
}
