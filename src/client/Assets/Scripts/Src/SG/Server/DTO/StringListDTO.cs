/*
 * Wraps a plain list of strings as one serializable message. Its contract number 10000805 is
 * repeated in _DTOID_.
 */
using System;
using FF.ProtoEx;
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10000805)]
	public class StringListDTO :Assets.Src.SG.System.DTO
	{
		public StringListDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10000805;}}
		/// <summary>
		/// values is null on a new object until it is assigned.
		/// </summary>
		[ProtoExField(1)]
		public List<string> values;
	}
}
