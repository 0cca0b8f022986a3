/*
 * Carries ActivityRankAwardDTO entries as one tagged list with id 11071100; the DTOID interface
 * member returns the static _DTOID_, so the attribute and that getter must agree.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11071100)]
	public class ActivityRankAwardListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<ActivityRankAwardDTO> awardList;
		

		public ActivityRankAwardListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ActivityRankAwardListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11071100; }
		}
	}
}
