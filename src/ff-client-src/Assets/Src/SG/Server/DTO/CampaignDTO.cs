/*
 * Top of the campaign tree: an int topLevels, a CampaignChapterDTO list and an int typeID at tags
 * 1 to 3, id 11000000; chapters in turn hold boxes and levels.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11000000)]
	public class CampaignDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int topLevels;


		[ProtoExField(2)]
		public List<CampaignChapterDTO> chapterList;


		[ProtoExField(3)]
		public int typeID;


		public CampaignDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CampaignDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11000000; }
		}
	}
}
