/*
 * Legion details for a text message. It holds the chief's ID and name, a former chief name, a
 * player with a position, and a superior with a position. It ends with the legion's own name and
 * id.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11081300)]
	public class TextLegionDTO :Assets.Src.SG.System.DTO
	{
		public TextLegionDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11081300;}}
		[ProtoExField(1)]
		public long chiefPlayerID;
		[ProtoExField(2)]
		public string chiefName;
		/// <summary>
		/// Positions are ints while player IDs and the legion id are longs.
		/// </summary>
		[ProtoExField(3)]
		public int legionPosition;
		[ProtoExField(4)]
		public string playerName;
		[ProtoExField(5)]
		public long playerID;
		[ProtoExField(6)]
		public string oldChiefName;
		[ProtoExField(7)]
		public string superiorName;
		[ProtoExField(8)]
		public int superiorPosition;
		[ProtoExField(9)]
		public string name;
		[ProtoExField(10)]
		public long id;
	}
}
