/*
 * A long equipID and an ArmStoreDTO under contract 10570600, like EquipPutOnDTO but without
 * takeOffID.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10570600)]
	public class EquipTakeOffDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long equipID;
		

		/// <summary>
		/// The same field type that EquipPutOnDTO uses.
		/// </summary>
		[ProtoExField(2)]
		public ArmStoreDTO armStore;
		

		public EquipTakeOffDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EquipTakeOffDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10570600; }
		}
	}
}
