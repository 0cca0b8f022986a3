/*
 * One escort under contract 10530200: an id, a player name, a car item ID, a TimeTriggerDTO, a
 * TroopsThumbDTO, legion info and a rob count.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10530200)]
	public class EscortDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long id;
		

		[ProtoExField(2)]
		public string playerName;
		

		[ProtoExField(3)]
		public int escortCarItemID;
		

		[ProtoExField(4)]
		public TimeTriggerDTO trigger;
		

		[ProtoExField(5)]
		public TroopsThumbDTO troops;
		

		[ProtoExField(6)]
		public LegionInfoDTO legionInfo;
		

		/// <summary>
		/// A plain int count with no bound checked here.
		/// </summary>
		[ProtoExField(7)]
		public int robTimes;
		

		public EscortDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EscortDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10530200; }
		}
	}
}
