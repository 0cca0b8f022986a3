/*
 * Holds one side's troops for BattleReportDTO: itemID, camp, a long level, name, a BattlerDTO list
 * and symbol, id 101.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(101)]
	public class BattleTroopsDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;


		[ProtoExField(2)]
		public int camp;


		/// <summary>
		/// Tag 3 belongs to no field here; level takes tag 4 and is a long, unlike the int level in
		/// BattlerDTO.
		/// </summary>
		[ProtoExField(4)]
		public long level;


		[ProtoExField(5)]
		public string name;


		[ProtoExField(6)]
		public List<BattlerDTO> battlers;


		[ProtoExField(7)]
		public string symbol;


		public BattleTroopsDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BattleTroopsDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 101; }
		}
	}
}
