/*
 * Holds one battler of a BattleTroopsDTO: id, itemID, level, star, HP, MP, maxHP and unitMaxHP as
 * ints under tags 1 to 8, with id 100.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(100)]
	public class BattlerDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int id;


		[ProtoExField(2)]
		public int itemID;


		[ProtoExField(3)]
		public int level;


		[ProtoExField(4)]
		public int star;


		[ProtoExField(5)]
		public int HP;


		[ProtoExField(6)]
		public int MP;


		[ProtoExField(7)]
		public int maxHP;


		[ProtoExField(8)]
		public int unitMaxHP;


		public BattlerDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BattlerDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 100; }
		}
	}
}
