/*
 * Player details for one open record under contract 10530400: player ID and name, head, level and
 * legion name; EscortGainDTO lists these in openRecords.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10530400)]
	public class EscortGainOpenRecordDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long playerID;
		

		[ProtoExField(2)]
		public string playerName;
		

		[ProtoExField(3)]
		public int head;
		

		[ProtoExField(4)]
		public int level;
		

		/// <summary>
		/// Stored as text, not as an ID.
		/// </summary>
		[ProtoExField(5)]
		public string legionName;
		

		public EscortGainOpenRecordDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EscortGainOpenRecordDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10530400; }
		}
	}
}
