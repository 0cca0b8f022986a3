/*
 * Minimal player reference for texts: ID, name and level. It is used as the player sub-record of
 * TextAttributeDTO.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11080700)]
	public class TextPlayerDTO :Assets.Src.SG.System.DTO
	{
		public TextPlayerDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11080700;}}
		[ProtoExField(1)]
		public long playerID;
		[ProtoExField(2)]
		public string playerName;
		[ProtoExField(3)]
		public int playerLevel;
	}
}
