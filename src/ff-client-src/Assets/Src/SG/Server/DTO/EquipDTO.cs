/*
 * One equipment item under contract 10570100: an instance id, an item ID, strenLevel, starLevel, a
 * long intensity and a CapacityItemDTO.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10570100)]
	public class EquipDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long id;
		

		[ProtoExField(2)]
		public int itemID;
		

		[ProtoExField(3)]
		public int strenLevel;
		

		[ProtoExField(4)]
		public int starLevel;
		

		/// <summary>
		/// Declared long while both level fields are int.
		/// </summary>
		[ProtoExField(5)]
		public long intensity;
		

		[ProtoExField(6)]
		public CapacityItemDTO capacityItem;
		

		public EquipDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EquipDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10570100; }
		}
	}
}
