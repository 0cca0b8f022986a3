/*
 * Assembles a battle report from a string id, attacking and defending BattleTroopsDTO, the
 * BattleMotionDTO list, a BattleResultDTO, int lists of skills and buffs and a bool video, tags 1
 * to 8, id 102.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(102)]
	public class BattleReportDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public string id;


		[ProtoExField(2)]
		public BattleTroopsDTO attackTroops;


		[ProtoExField(3)]
		public BattleTroopsDTO defendTroops;


		[ProtoExField(4)]
		public List<BattleMotionDTO> motions;


		[ProtoExField(5)]
		public BattleResultDTO result;


		[ProtoExField(6)]
		public List<int> skills;


		[ProtoExField(7)]
		public List<int> buffs;


		[ProtoExField(8)]
		public bool video;


		public BattleReportDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BattleReportDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 102; }
		}
	}
}
