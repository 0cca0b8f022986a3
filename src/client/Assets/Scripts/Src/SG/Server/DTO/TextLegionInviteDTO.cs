/*
 * Invite details: an inviter's name and level plus a location as PositionDTO. It is used as the
 * legionInvite sub-record of TextAttributeDTO.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11082700)]
	public class TextLegionInviteDTO :Assets.Src.SG.System.DTO
	{
		public TextLegionInviteDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11082700;}}
		[ProtoExField(1)]
		public string attName;
		[ProtoExField(2)]
		public int attLevel;
		[ProtoExField(3)]
		public PositionDTO location;
	}
}
