/*
 * The result of a contribution under contract 10660600: a level, a long constructions total, a
 * member cap and a nested LegionTechDTO.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10660600)]
	public class ContributeResultDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int level;
		

		/// <summary>
		/// Declared long, unlike the int level and member cap.
		/// </summary>
		[ProtoExField(2)]
		public long constructions;
		

		[ProtoExField(3)]
		public int maxMemberNum;
		

		[ProtoExField(4)]
		public LegionTechDTO tech;
		

		public ContributeResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ContributeResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10660600; }
		}
	}
}
