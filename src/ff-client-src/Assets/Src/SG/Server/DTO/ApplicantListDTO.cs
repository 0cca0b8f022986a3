/*
 * Wraps ApplicantDTO entries in the applicants list at tag 1, with id 10690200 reported by the
 * attribute, the explicit DTOID member and _DTOID_.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10690200)]
	public class ApplicantListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<ApplicantDTO> applicants;
		

		public ApplicantListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ApplicantListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10690200; }
		}
	}
}
