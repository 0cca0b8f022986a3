/*
 * Wraps a single long so a bare number can sit in TextAttributeDTO.number.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11080100)]
	public class TextNumberDTO :Assets.Src.SG.System.DTO
	{
		public TextNumberDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11080100;}}
		[ProtoExField(1)]
		public long number;
	}
}
