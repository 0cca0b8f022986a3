/*
 * Wraps a list of StuffDTO entries. The battle result, reconnoitre report and world battle record
 * DTOs here use it for awards, costs and robbed stuff.
 */
using System;
using FF.ProtoEx;
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10001000)]
	public class StuffListDTO :Assets.Src.SG.System.DTO
	{
		public StuffListDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10001000;}}
		[ProtoExField(1)]
		public List<StuffDTO> stuffs;
	}
}
