/*
 * Timed award: an award item ID and type, a TimeTriggerDTO for its timing, and an end flag.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11140100)]
	public class TimeAwardDTO :Assets.Src.SG.System.DTO
	{
		public TimeAwardDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11140100;}}
		[ProtoExField(1)]
		public int awardItemID;
		/// <summary>
		/// awardType is tag 4 though declared second, because tags are bound per field, not by
		/// order.
		/// </summary>
		[ProtoExField(4)]
		public int awardType;
		[ProtoExField(2)]
		public TimeTriggerDTO timeTrigger;
		[ProtoExField(3)]
		public bool end;
	}
}
