/*
 * Troop count and loss count as ints. The contract number is 104, and _DTOID_ repeats it.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(104)]
	public class TroopsResultDTO :Assets.Src.SG.System.DTO
	{
		public TroopsResultDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)104;}}
		[ProtoExField(1)]
		public int number;
		[ProtoExField(2)]
		public int lossNumber;
	}
}
