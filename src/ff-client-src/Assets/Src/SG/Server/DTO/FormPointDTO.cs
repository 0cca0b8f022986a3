/*
 * Minimal contract with a single int index field; FormOwnerDTO.points carries a list of these.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10030200)]
	public class FormPointDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int index;
		

		public FormPointDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FormPointDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10030200; }
		}
	}
}
