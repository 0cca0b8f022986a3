/*
 * Wraps ActivitySwitchDTO entries in swithesList at tag 1, id 10980200; the constructor does not
 * create the list, so a fresh instance holds null there.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10980200)]
	public class ActivitySwitchListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<ActivitySwitchDTO> swithesList;
		

		public ActivitySwitchListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ActivitySwitchListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10980200; }
		}
	}
}
