/*
 * One battler entry within TextTroopsResultDTO.battlers: an item ID, a loss count, a level and a
 * star value, all ints.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11081100)]
	public class TextBattlerResultDTO :Assets.Src.SG.System.DTO
	{
		public TextBattlerResultDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11081100;}}
		[ProtoExField(1)]
		public int itemID;
		[ProtoExField(2)]
		public int lossNumber;
		[ProtoExField(3)]
		public int level;
		[ProtoExField(4)]
		public int star;
	}
}
