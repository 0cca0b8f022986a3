/*
 * A TreasureBoxDTO and a list of AwardDTO, under contract 11060300.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11060300)]
	public class EquipTreasureAwardDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public TreasureBoxDTO boxInfo;
		

		/// <summary>
		/// Each of the two reference fields is null until assigned, and an empty list still differs
		/// from null.
		/// </summary>
		[ProtoExField(2)]
		public List<AwardDTO> awardList;
		

		public EquipTreasureAwardDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EquipTreasureAwardDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11060300; }
		}
	}
}
