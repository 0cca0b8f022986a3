/*
 * Combines an AwardListDTO, a SoliderBattlerResultDTO list, an ActionResultDTO repairCost and a
 * bool next under tags 1 to 4. Its id is 106, in the same low range (100 to 106) as the other
 * battle DTOs.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(106)]
	public class BattleBreviaryDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public AwardListDTO awards;


		[ProtoExField(2)]
		public List<SoliderBattlerResultDTO> resultList;


		[ProtoExField(3)]
		public ActionResultDTO repairCost;


		[ProtoExField(4)]
		public bool next;


		public BattleBreviaryDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BattleBreviaryDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 106; }
		}
	}
}
