/*
 * Battle result for a text message. It holds the attacker and defender as TextTroopsResultDTO, two
 * camp numbers and a battle report ID string. It also holds six StuffListDTO award and cost lists
 * for attack, defence and station, and a createAt long.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11081200)]
	public class TextBattleResultDTO :Assets.Src.SG.System.DTO
	{
		public TextBattleResultDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11081200;}}
		[ProtoExField(1)]
		public TextTroopsResultDTO attacker;
		[ProtoExField(2)]
		public TextTroopsResultDTO defender;
		/// <summary>
		/// Tags skip 3 and 7, so tag numbers do not follow the field count. Keep each number with
		/// its field.
		/// </summary>
		[ProtoExField(4)]
		public int winCamp;
		[ProtoExField(5)]
		public int firstCamp;
		[ProtoExField(6)]
		public string battleReportID;
		[ProtoExField(8)]
		public StuffListDTO attackAwards;
		[ProtoExField(9)]
		public StuffListDTO attackCosts;
		[ProtoExField(10)]
		public StuffListDTO defendAwards;
		[ProtoExField(11)]
		public StuffListDTO defendCosts;
		[ProtoExField(12)]
		public StuffListDTO stationAwards;
		[ProtoExField(13)]
		public StuffListDTO stationCosts;
		[ProtoExField(14)]
		public long createAt;
	}
}
