/*
 * Combines an itemID with a nested TimeTriggerDTO and a CapacityItemDTO as fields 1 to 3;
 * GainListDTO gathers these, and GameDTO carries that list.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11120100)]
	public class GainDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public TimeTriggerDTO timeTrigger;
		

		[ProtoExField(3)]
		public CapacityItemDTO capacityItem;
		

		public GainDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GainDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11120100; }
		}
	}
}
