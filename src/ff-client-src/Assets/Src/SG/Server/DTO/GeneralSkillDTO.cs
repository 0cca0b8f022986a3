/*
 * Skill contract with an itemID, a generalID, a level, a long exp and a nested CapacityItemDTO as
 * fields 1 to 5; GeneralDTO.skills holds these.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10890300)]
	public class GeneralSkillDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public int generalID;
		

		[ProtoExField(3)]
		public int level;
		

		[ProtoExField(4)]
		public long exp;
		

		[ProtoExField(5)]
		public CapacityItemDTO capacityItem;
		

		public GeneralSkillDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GeneralSkillDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10890300; }
		}
	}
}
