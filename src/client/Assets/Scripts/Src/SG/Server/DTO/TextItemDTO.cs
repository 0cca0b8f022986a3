/*
 * Wraps a single item ID for use as the item sub-record of TextAttributeDTO.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11080600)]
	public class TextItemDTO :Assets.Src.SG.System.DTO
	{
		public TextItemDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11080600;}}
		[ProtoExField(1)]
		public int itemID;
	}
}
