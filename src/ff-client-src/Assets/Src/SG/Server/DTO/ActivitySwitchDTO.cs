/*
 * Holds two int ids, two long times and a list of StringEntryDTO under tags 1 to 5, with id
 * 10980100; ActivitySwitchListDTO holds these in a list.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10980100)]
	public class ActivitySwitchDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;


		[ProtoExField(2)]
		public int switchesTypeID;


		[ProtoExField(3)]
		public long onTime;


		[ProtoExField(4)]
		public long offTime;


		[ProtoExField(5)]
		public List<StringEntryDTO> abilityValues;


		public ActivitySwitchDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ActivitySwitchDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10980100; }
		}
	}
}
