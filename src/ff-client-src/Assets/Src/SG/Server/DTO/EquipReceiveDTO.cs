/*
 * An int action and an EquipListDTO, under contract 10570800.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10570800)]
	public class EquipReceiveDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int action;
		

		/// <summary>
		/// Reaching the EquipDTO entries passes through two nullable levels: equipList and its
		/// equips list.
		/// </summary>
		[ProtoExField(2)]
		public EquipListDTO equipList;
		

		public EquipReceiveDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EquipReceiveDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10570800; }
		}
	}
}
