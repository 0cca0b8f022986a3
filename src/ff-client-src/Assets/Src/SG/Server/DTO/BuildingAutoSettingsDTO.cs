/*
 * Holds a bool autoUpgrade and a TimeTriggerDTO at tags 1 and 2, id 10700500; TimeTriggerDTO is
 * the same nested type BuildQueueDTO uses.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10700500)]
	public class BuildingAutoSettingsDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public bool autoUpgrade;


		[ProtoExField(2)]
		public TimeTriggerDTO timeTrigger;


		public BuildingAutoSettingsDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BuildingAutoSettingsDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10700500; }
		}
	}
}
