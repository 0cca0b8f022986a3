/*
 * One slot inside FormDTO.indexes, with three int fields (index, fighter and number) numbered 1 to
 * 3 and a contract number that DTOID returns.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10030100)]
	public class FormIndexDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int index;
		

		[ProtoExField(2)]
		public int fighter;
		

		[ProtoExField(3)]
		public int number;
		

		public FormIndexDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FormIndexDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10030100; }
		}
	}
}
