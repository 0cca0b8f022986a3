/*
 * Title event with three player slots: own, target, and attacker and defender. Each slot carries
 * an ID, a name and a level. The record adds an item ID, a symbol string and a number.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11082300)]
	public class TextTitleDTO :Assets.Src.SG.System.DTO
	{
		public TextTitleDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11082300;}}
		[ProtoExField(1)]
		public long ownPlayerID;
		[ProtoExField(2)]
		public string ownName;
		/// <summary>
		/// ownLevel and targetLevel are ints, while attLevel and defLevel are longs, so copying a
		/// long level into an int slot needs a cast.
		/// </summary>
		[ProtoExField(3)]
		public int ownLevel;
		[ProtoExField(4)]
		public long targetPlayerID;
		[ProtoExField(5)]
		public string targetName;
		[ProtoExField(6)]
		public int targetLevel;
		[ProtoExField(7)]
		public int itemID;
		[ProtoExField(8)]
		public string symbol;
		/// <summary>
		/// defName and attName sit at tags 9 and 11, each followed by its player ID at tags 10 and
		/// 12.
		/// </summary>
		[ProtoExField(9)]
		public string defName;
		[ProtoExField(10)]
		public long defPlayerID;
		[ProtoExField(11)]
		public string attName;
		[ProtoExField(12)]
		public long attPlayerID;
		[ProtoExField(13)]
		public long number;
		[ProtoExField(14)]
		public long attLevel;
		[ProtoExField(15)]
		public long defLevel;
	}
}
