/*
 * Coliseum state under contract 10870100: current and period rank, winning streak, a rank-award
 * flag, a challenge cooldown trigger and an opponent list wrapper.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10870100)]
	public class ColiseumDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int rank;
		

		[ProtoExField(2)]
		public int periodRank;
		

		[ProtoExField(3)]
		public int winningStreak;
		

		[ProtoExField(4)]
		public bool rankAward;
		

		[ProtoExField(5)]
		public TimeTriggerDTO challengeCD;
		

		/// <summary>
		/// The opponents sit two levels deep, and either level may be null.
		/// </summary>
		[ProtoExField(6)]
		public ColiseumOpponentListDTO opponentList;
		

		public ColiseumDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ColiseumDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10870100; }
		}
	}
}
