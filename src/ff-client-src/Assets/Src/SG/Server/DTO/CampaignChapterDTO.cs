/*
 * Holds one chapter of a CampaignDTO: a CampaignBoxDTO list, a CampaignLevelsDTO list, and the
 * ints totalStar and itemID under tags 1 to 4, id 11000200. The constructor creates neither list.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11000200)]
	public class CampaignChapterDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<CampaignBoxDTO> boxList;


		[ProtoExField(2)]
		public List<CampaignLevelsDTO> levelsList;


		[ProtoExField(3)]
		public int totalStar;


		[ProtoExField(4)]
		public int itemID;


		public CampaignChapterDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CampaignChapterDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11000200; }
		}
	}
}
