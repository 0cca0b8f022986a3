/*
 * Under contract 10570500: an equipID, a takeOffID and an ArmStoreDTO.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10570500)]
	public class EquipPutOnDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long equipID;
		

		/// <summary>
		/// A long like equipID, and it is 0 by default when not set.
		/// </summary>
		[ProtoExField(2)]
		public long takeOffID;
		

		[ProtoExField(3)]
		public ArmStoreDTO armStore;
		

		public EquipPutOnDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EquipPutOnDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10570500; }
		}
	}
}
