/*
 * Wraps a list of TreasureBoxDTO entries under contract 11060100, which _DTOID_ and DTOID both
 * return.
 */
using System;
using FF.ProtoEx;
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11060100)]
	public class TreasureBoxListDTO :Assets.Src.SG.System.DTO
	{
		public TreasureBoxListDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11060100;}}
		[ProtoExField(1)]
		public List<TreasureBoxDTO> boxList;
	}
}
