/*
 * A text message body: a content string, an int content type and a list of TextAttributeDTO
 * values.
 */
using System;
using FF.ProtoEx;
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11082200)]
	public class TextContentDTO :Assets.Src.SG.System.DTO
	{
		public TextContentDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11082200;}}
		/// <summary>
		/// Tags are declared in the order 8, 6, 7, so declaration order does not give the wire
		/// numbering.
		/// </summary>
		[ProtoExField(8)]
		public string content;
		[ProtoExField(6)]
		public int contentType;
		[ProtoExField(7)]
		public List<TextAttributeDTO> attributeList;
	}
}
