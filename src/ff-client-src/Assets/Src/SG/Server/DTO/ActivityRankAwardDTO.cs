/*
 * Pairs an AwardListDTO with an int itemID under tags 1 and 2, id 11071000; a fresh instance has
 * award null and itemID zero.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11071000)]
	public class ActivityRankAwardDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public AwardListDTO award;


		[ProtoExField(2)]
		public int itemID;


		public ActivityRankAwardDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ActivityRankAwardDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11071000; }
		}
	}
}
