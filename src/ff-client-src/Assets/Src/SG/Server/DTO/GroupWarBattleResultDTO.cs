/*
 * Four int counts (attackerNum, lostAttNum, defendersNum and lostDefNum) as fields 1 to 4; nothing
 * here keeps a lost count within its total.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10520100)]
	public class GroupWarBattleResultDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int attackerNum;
		

		[ProtoExField(2)]
		public int lostAttNum;
		

		[ProtoExField(3)]
		public int defendersNum;
		

		[ProtoExField(4)]
		public int lostDefNum;
		

		public GroupWarBattleResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GroupWarBattleResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10520100; }
		}
	}
}
