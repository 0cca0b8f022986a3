/*
 * Pairs a capital target ID with an InspireAdditionDTO under contract 10550400, the value _DTOID_
 * also returns.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10550400)]
	public class CapitalWarMemberDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int capitalTargetID;
		

		/// <summary>
		/// A class-typed field, so it stays null unless assigned.
		/// </summary>
		[ProtoExField(2)]
		public InspireAdditionDTO inspireAddition;
		

		public CapitalWarMemberDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalWarMemberDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10550400; }
		}
	}
}
