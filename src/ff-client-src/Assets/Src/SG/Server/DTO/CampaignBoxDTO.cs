/*
 * Holds an int actionTypeID and a bool gained at tags 1 and 2, id 11000100; CampaignChapterDTO
 * lists these in boxList.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11000100)]
	public class CampaignBoxDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int actionTypeID;
		

		[ProtoExField(2)]
		public bool gained;
		

		public CampaignBoxDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CampaignBoxDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11000100; }
		}
	}
}
