/*
 * Describes a map place for battle and reconnoitre texts. It holds the owner, type, name, current
 * and maximum boom, location, legion, occupant, output and output speed, level, office type,
 * resource item and id. TextWorldBattleRecordDTO and TextReconnoitreReportDTO embed it.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11081600)]
	public class TextPlaceDTO :Assets.Src.SG.System.DTO
	{
		public TextPlaceDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11081600;}}
		[ProtoExField(1)]
		public int itemID;
		[ProtoExField(2)]
		public long playerID;
		[ProtoExField(3)]
		public int placeType;
		[ProtoExField(4)]
		public string name;
		/// <summary>
		/// boom and maxBoom are separate longs, and no bound between them is checked here.
		/// </summary>
		[ProtoExField(5)]
		public long boom;
		[ProtoExField(6)]
		public long maxBoom;
		[ProtoExField(7)]
		public PositionDTO location;
		[ProtoExField(8)]
		public LegionInfoDTO legionInfo;
		[ProtoExField(9)]
		public string occupantName;
		/// <summary>
		/// output and outputSpeed are also independent longs, and neither is derived from the other
		/// in this class.
		/// </summary>
		[ProtoExField(10)]
		public long output;
		[ProtoExField(11)]
		public long outputSpeed;
		[ProtoExField(12)]
		public int level;
		[ProtoExField(13)]
		public int officeType;
		[ProtoExField(14)]
		public int resourceItemID;
		[ProtoExField(15)]
		public long id;
	}
}
