/*
 * Holds the ints star, state and itemID at tags 1 to 3, id 11000300; CampaignChapterDTO lists
 * these, and its totalStar is a separate field this class does not compute.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11000300)]
	public class CampaignLevelsDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int star;


		[ProtoExField(2)]
		public int state;


		[ProtoExField(3)]
		public int itemID;


		public CampaignLevelsDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CampaignLevelsDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11000300; }
		}
	}
}
