/*
 * Pairs a GeneralTreasureDTO with an AwardListDTO as fields 1 and 2.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10890700)]
	public class GeneralTreasureAwardDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// This is the same type that GameDTO carries as generalTreasure.
		/// </summary>
		[ProtoExField(1)]
		public GeneralTreasureDTO treasureBox;
		

		[ProtoExField(2)]
		public AwardListDTO awardList;
		

		public GeneralTreasureAwardDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GeneralTreasureAwardDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10890700; }
		}
	}
}
