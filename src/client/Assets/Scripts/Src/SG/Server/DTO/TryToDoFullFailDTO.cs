/*
 * Action number together with a list of failed demands as DemandResultDTO entries.
 */
using System;
using FF.ProtoEx;
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10000610)]
	public class TryToDoFullFailDTO :Assets.Src.SG.System.DTO
	{
		public TryToDoFullFailDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10000610;}}
		[ProtoExField(1)]
		public int action;
		/// <summary>
		/// failDemands is null on a new object until it is assigned.
		/// </summary>
		[ProtoExField(2)]
		public List<DemandResultDTO> failDemands;
	}
}
