/*
 * Wraps a List<float> as field 1; the constructor does not assign the list, so it stays null until
 * it is set or deserialized.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10000803)]
	public class FloatListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<float> values;
		

		public FloatListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FloatListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10000803; }
		}
	}
}
