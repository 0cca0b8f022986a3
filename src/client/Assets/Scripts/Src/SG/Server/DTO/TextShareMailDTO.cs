/*
 * Points a text at a shared mail through a mailbox type, a mail ID and the mail's MailTitleDTO.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11082400)]
	public class TextShareMailDTO :Assets.Src.SG.System.DTO
	{
		public TextShareMailDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11082400;}}
		[ProtoExField(1)]
		public int mailBoxType;
		[ProtoExField(2)]
		public long mailID;
		[ProtoExField(3)]
		public MailTitleDTO mailTitle;
	}
}
