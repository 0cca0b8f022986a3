/*
 * Wraps CostStuffDTO entries in a field named goodsList, under contract 10000510, which matches
 * _DTOID_.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10000510)]
	public class CostStuffListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<CostStuffDTO> goodsList;
		

		public CostStuffListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CostStuffListDTO._DTOID_; }
		}

		/// <summary>
		/// Static, so the number can be read without an instance; the explicit DTOID getter returns
		/// it.
		/// </summary>
		public static int _DTOID_
		{
			get { return 10000510; }
		}
	}
}
