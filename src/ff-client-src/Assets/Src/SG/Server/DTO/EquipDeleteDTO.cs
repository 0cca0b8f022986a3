/*
 * A list of long values named equips, under contract 10570700.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10570700)]
	public class EquipDeleteDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Holds bare longs, unlike EquipListDTO, whose equips field holds EquipDTO objects.
		/// </summary>
		[ProtoExField(1)]
		public List<long> equips;
		

		public EquipDeleteDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EquipDeleteDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10570700; }
		}
	}
}
