/*
 * Wraps a list of ActivityDTO under tag 1 with id 10980500; a new instance leaves the list null,
 * so readers must check before iterating.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10980500)]
	public class ActivityListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<ActivityDTO> activities;
		

		public ActivityListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ActivityListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10980500; }
		}
	}
}
