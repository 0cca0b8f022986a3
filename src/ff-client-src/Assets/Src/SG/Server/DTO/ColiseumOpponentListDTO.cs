/*
 * Wraps a list of ColiseumOpponentDTO under contract 10870300; ColiseumDTO and
 * ColiseumBattleResultDTO both hold it as a field.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10870300)]
	public class ColiseumOpponentListDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Null until assigned, and an empty list is a different value from a missing one.
		/// </summary>
		[ProtoExField(1)]
		public List<ColiseumOpponentDTO> opponentList;
		

		public ColiseumOpponentListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ColiseumOpponentListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10870300; }
		}
	}
}
