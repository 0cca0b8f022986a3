/*
 * Four long timing values: remain, endRemain, duration and totalDuration. Their units are not
 * fixed in this class.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10000700)]
	public class TimeTriggerDTO :Assets.Src.SG.System.DTO
	{
		public TimeTriggerDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10000700;}}
		[ProtoExField(1)]
		public long remain;
		[ProtoExField(2)]
		public long endRemain;
		/// <summary>
		/// duration is tag 4 and totalDuration is tag 3, the reverse of their declaration order.
		/// </summary>
		[ProtoExField(4)]
		public long duration;
		[ProtoExField(3)]
		public long totalDuration;
	}
}
