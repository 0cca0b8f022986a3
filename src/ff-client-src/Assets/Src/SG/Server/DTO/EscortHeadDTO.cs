/*
 * Wire contract with six fields numbered 1 to 6, one of them a nested TimeTriggerDTO, plus two
 * strings, a long, an int and a bool; its contract number appears in the attribute and in both ID
 * properties.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10530500)]
	public class EscortHeadDTO : Assets.Src.SG.System.DTO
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
		public string escortPlayerName;
		

		[ProtoExField(6)]
		public bool hasEscortHelper;
		

		public EscortHeadDTO() : base()
		{
		}

		/// <summary>
		/// Explicit member that forwards to the static _DTOID_, so both give the same number.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EscortHeadDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10530500; }
		}
	}
}
