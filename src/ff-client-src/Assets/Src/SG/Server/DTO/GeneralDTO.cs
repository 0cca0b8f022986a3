/*
 * General contract with nine fields: the ints itemID, state, level and star, a long exp, a
 * GeneralSkillDTO list, a list of long suppliers and two CapacityItemDTO objects. GameDTO holds a
 * list of these, and GeneralReceiveDTO wraps one.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10890100)]
	public class GeneralDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public int state;
		

		[ProtoExField(3)]
		public int level;
		

		[ProtoExField(4)]
		public int star;
		

		[ProtoExField(5)]
		public long exp;
		

		[ProtoExField(6)]
		public List<GeneralSkillDTO> skills;
		

		[ProtoExField(7)]
		public List<long> suppliers;
		

		/// <summary>
		/// The same CapacityItemDTO type is used twice here, told apart only by field numbers 8 and
		/// 9.
		/// </summary>
		[ProtoExField(8)]
		public CapacityItemDTO capacityItem;
		

		[ProtoExField(9)]
		public CapacityItemDTO skillsCapacityItem;
		

		public GeneralDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GeneralDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10890100; }
		}
	}
}
