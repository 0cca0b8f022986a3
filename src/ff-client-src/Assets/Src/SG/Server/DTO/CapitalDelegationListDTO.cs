/*
 * Carries only a CapitalGuardDTO list at tag 1, id 10071600, the same element type CapitalDTO
 * keeps in its guards field.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10071600)]
	public class CapitalDelegationListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<CapitalGuardDTO> guards;

		
		public CapitalDelegationListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalDelegationListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10071600; }
		}
	}
}
