/*
 * A count for one contribute type under contract 10660300: the type as an int and a times count.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10660300)]
	public class ContributeRecordDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int contributeType;
		

		[ProtoExField(2)]
		public int times;
		

		/// <summary>
		/// This is the only constructor, so both ints start at 0.
		/// </summary>
		public ContributeRecordDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ContributeRecordDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10660300; }
		}
	}
}
