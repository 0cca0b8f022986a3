/*
 * An int list named awardList under contract 11150200.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11150200)]
	public class DailyLoginResultDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Holds plain ints, not the AwardDTO objects that EquipTreasureAwardDTO uses.
		/// </summary>
		[ProtoExField(1)]
		public List<int> awardList;
		

		public DailyLoginResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DailyLoginResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11150200; }
		}
	}
}
