/*
 * Holds four int fields, ltCol, ltRow, width and height, under tags 1 to 4, id 10070200; the class
 * stores them as sent and checks no range.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10070200)]
	public class AreaDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int ltCol;


		[ProtoExField(2)]
		public int ltRow;


		[ProtoExField(3)]
		public int width;


		[ProtoExField(4)]
		public int height;


		public AreaDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return AreaDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10070200; }
		}
	}
}
