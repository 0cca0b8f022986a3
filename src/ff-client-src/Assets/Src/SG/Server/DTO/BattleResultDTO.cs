/*
 * Holds winCamp and mark ints, a TroopsResultDTO for attacker and for defender, and an
 * AwardListDTO under tags 1 to 5, id 103; BattleReportDTO embeds it as result.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(103)]
	public class BattleResultDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int winCamp;


		[ProtoExField(2)]
		public int mark;


		[ProtoExField(3)]
		public TroopsResultDTO attacker;


		[ProtoExField(4)]
		public TroopsResultDTO defender;


		[ProtoExField(5)]
		public AwardListDTO awards;


		public BattleResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BattleResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 103; }
		}
	}
}
