/*
 * Bundles a RankListDTO with two bool flags, id 11070900. Tag 2 is used by no field here, so the
 * flags sit at tags 3 and 4.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11070900)]
	public class ActivityRankListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public RankListDTO rankList;


		[ProtoExField(3)]
		public bool canGainRankAward;


		[ProtoExField(4)]
		public bool gainedRankAward;


		public ActivityRankListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ActivityRankListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11070900; }
		}
	}
}
