/*
 * Wraps ArmStoreDTO entries in the armStores list at tag 1, id 10570400; a new instance leaves
 * armStores null until filled.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10570400)]
	public class ArmStoreListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<ArmStoreDTO> armStores;


		public ArmStoreListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ArmStoreListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10570400; }
		}
	}
}
