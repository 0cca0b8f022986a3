/*
 * Wraps a list of EscortHelperDTO entries as field 1 under its own contract number, which the
 * DTOID property returns through _DTOID_.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10530700)]
	public class EscortHelperListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<EscortHelperDTO> escortHelpers;
		

		public EscortHelperListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EscortHelperListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10530700; }
		}
	}
}
