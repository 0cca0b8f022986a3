/*
 * A list of doubles under contract 10000804, the value _DTOID_ returns.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10000804)]
	public class DoubleListDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Null until assigned, which is distinct from an empty list.
		/// </summary>
		[ProtoExField(1)]
		public List<double> values;
		

		public DoubleListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DoubleListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10000804; }
		}
	}
}
