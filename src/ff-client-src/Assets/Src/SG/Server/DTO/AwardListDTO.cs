/*
 * Wraps AwardDTO entries in awardList at tag 1, id 10000200; it is the award type nested in
 * ActivityRankAwardDTO, BattleBreviaryDTO and BattleResultDTO.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10000200)]
	public class AwardListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<AwardDTO> awardList;
		

		public AwardListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return AwardListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10000200; }
		}
	}
}
