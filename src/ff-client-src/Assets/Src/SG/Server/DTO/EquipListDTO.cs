/*
 * Wraps EquipDTO entries under contract 10570200; EquipReceiveDTO nests it.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10570200)]
	public class EquipListDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Null until assigned; the constructor creates no list.
		/// </summary>
		[ProtoExField(1)]
		public List<EquipDTO> equips;
		

		public EquipListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EquipListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10570200; }
		}
	}
}
