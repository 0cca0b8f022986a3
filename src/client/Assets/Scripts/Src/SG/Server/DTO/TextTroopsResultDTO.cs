/*
 * One side of a TextBattleResultDTO. It holds the player ID, name, vip value, legion name, a list
 * of TextBattlerResultDTO entries, an item ID and a symbol.
 */
using System;
using FF.ProtoEx;
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11081500)]
	public class TextTroopsResultDTO :Assets.Src.SG.System.DTO
	{
		public TextTroopsResultDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11081500;}}
		[ProtoExField(1)]
		public long playerID;
		[ProtoExField(2)]
		public string name;
		[ProtoExField(3)]
		public int vip;
		[ProtoExField(4)]
		public string legionName;
		/// <summary>
		/// battlers is null on a new object until it is assigned.
		/// </summary>
		[ProtoExField(5)]
		public List<TextBattlerResultDTO> battlers;
		[ProtoExField(6)]
		public int itemID;
		[ProtoExField(7)]
		public string symbol;
	}
}
