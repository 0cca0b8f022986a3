/*
 * Describes a goods change through an action, an itemID, a long alterNum and a positive flag, as
 * fields 1 to 4.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10560300)]
	public class GoodsAlterDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int action;
		

		[ProtoExField(2)]
		public int itemID;
		

		[ProtoExField(3)]
		public long alterNum;
		

		/// <summary>
		/// The sign of alterNum and the positive flag are separate fields, and nothing in this type
		/// ties one to the other.
		/// </summary>
		[ProtoExField(4)]
		public bool positive;
		

		public GoodsAlterDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GoodsAlterDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10560300; }
		}
	}
}
