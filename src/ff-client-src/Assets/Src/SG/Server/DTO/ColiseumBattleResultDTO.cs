/*
 * A coliseum battle outcome under contract 10870400: a winning streak, a challenge cooldown
 * trigger and an opponent list.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10870400)]
	public class ColiseumBattleResultDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int winningStreak;
		

		[ProtoExField(2)]
		public TimeTriggerDTO challengeCD;
		

		/// <summary>
		/// Uses the same field types as ColiseumDTO's challengeCD and opponentList.
		/// </summary>
		[ProtoExField(3)]
		public ColiseumOpponentListDTO opponentList;
		

		public ColiseumBattleResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ColiseumBattleResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10870400; }
		}
	}
}
