/*
 * Contract with five int fields numbered 1 to 5; FormThumbDTO holds these in its indexes list.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10030500)]
	public class FighterThumbDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int index;
		

		[ProtoExField(2)]
		public int itemID;
		

		/// <summary>
		/// number and maxNumber are plain ints with no check between them, so any pairing the
		/// sender writes is kept as it is.
		/// </summary>
		[ProtoExField(3)]
		public int number;
		

		[ProtoExField(4)]
		public int maxNumber;
		

		[ProtoExField(5)]
		public int star;
		

		public FighterThumbDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FighterThumbDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10030500; }
		}
	}
}
