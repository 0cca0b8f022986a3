/*
 * Failed world battle notice: a long time, a target name and an item ID, used as a sub-record of
 * TextAttributeDTO.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11082500)]
	public class TextWorldBattleFailDTO :Assets.Src.SG.System.DTO
	{
		public TextWorldBattleFailDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11082500;}}
		[ProtoExField(1)]
		public long time;
		[ProtoExField(2)]
		public string targetName;
		[ProtoExField(3)]
		public int itemID;
	}
}
