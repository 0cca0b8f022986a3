/*
 * Holds one entry of a battle's motion list as eighteen tagged fields, seventeen ints plus a list
 * of int targets, id 105; BattleReportDTO carries these, in list order, under its motions field.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(105)]
	public class BattleMotionDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int type;


		[ProtoExField(2)]
		public int round;


		[ProtoExField(3)]
		public int battler;


		[ProtoExField(4)]
		public int releaser;


		[ProtoExField(5)]
		public int skill;


		[ProtoExField(6)]
		public int aimIndex;


		[ProtoExField(7)]
		public int buff;


		/// <summary>
		/// targets is the only list here; a new instance leaves it null while every int field
		/// starts at zero.
		/// </summary>
		[ProtoExField(8)]
		public List<int> targets;


		[ProtoExField(9)]
		public int hitType;


		[ProtoExField(10)]
		public int harm;


		[ProtoExField(11)]
		public int immHarm;


		[ProtoExField(12)]
		public int cure;


		[ProtoExField(13)]
		public int HP;


		[ProtoExField(14)]
		public int alterMP;


		[ProtoExField(15)]
		public int MP;


		[ProtoExField(16)]
		public int camp;


		[ProtoExField(17)]
		public int prevBattler;


		[ProtoExField(18)]
		public int times;


		public BattleMotionDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BattleMotionDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 105; }
		}
	}
}
