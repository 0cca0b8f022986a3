/*
 * Wraps CapitalOccupyInfoDTO entries in capitals at tag 1, id 10080600, exposed statically as
 * _DTOID_ and through the explicit DTOID member.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10080600)]
	public class CapitalOccupyInfoListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<CapitalOccupyInfoDTO> capitals;
		

		public CapitalOccupyInfoListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalOccupyInfoListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10080600; }
		}
	}
}
