/*
 * Wraps a list of GainDTO as field 1; GameDTO exposes it as gainList.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11120200)]
	public class GainListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<GainDTO> gains;
		

		public GainListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GainListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11120200; }
		}
	}
}
