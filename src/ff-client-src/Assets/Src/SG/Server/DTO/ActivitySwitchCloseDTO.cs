/*
 * Carries only an int itemID under tag 1, with id 10980300 returned by both DTOID getters.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10980300)]
	public class ActivitySwitchCloseDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		public ActivitySwitchCloseDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ActivitySwitchCloseDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10980300; }
		}
	}
}
