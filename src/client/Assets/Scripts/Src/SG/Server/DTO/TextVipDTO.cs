/*
 * Wraps one int level as the vip sub-record of TextAttributeDTO.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11082000)]
	public class TextVipDTO :Assets.Src.SG.System.DTO
	{
		public TextVipDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11082000;}}
		[ProtoExField(1)]
		public int level;
	}
}
