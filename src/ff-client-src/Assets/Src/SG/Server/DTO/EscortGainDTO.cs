/*
 * One escort gain entry under contract 10530300: an item ID, a TimeTriggerDTO and a list of open
 * records.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10530300)]
	public class EscortGainDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public TimeTriggerDTO timeTrigger;
		

		/// <summary>
		/// Null and empty are distinct values for this list.
		/// </summary>
		[ProtoExField(3)]
		public List<EscortGainOpenRecordDTO> openRecords;
		

		public EscortGainDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EscortGainDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10530300; }
		}
	}
}
