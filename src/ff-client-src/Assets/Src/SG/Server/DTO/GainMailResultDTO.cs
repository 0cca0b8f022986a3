/*
 * Contract with no fields, so only its type and the contract number returned by DTOID carry any
 * information.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11100300)]
	public class GainMailResultDTO : Assets.Src.SG.System.DTO
	{
		public GainMailResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GainMailResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11100300; }
		}
	}
}
