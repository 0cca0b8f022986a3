/*
 * Treasure contract with an itemID and four int counts (luckNum, maxLuckNum, openTimes and
 * needTimes), plus a list of GeneralTreasurePlaceDTO in field 6.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10890500)]
	public class GeneralTreasureDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		/// <summary>
		/// luckNum and maxLuckNum, like openTimes and needTimes, are separate ints, and no relation
		/// between them is checked here.
		/// </summary>
		[ProtoExField(2)]
		public int luckNum;
		

		[ProtoExField(3)]
		public int maxLuckNum;
		

		[ProtoExField(4)]
		public int openTimes;
		

		[ProtoExField(5)]
		public int needTimes;
		

		[ProtoExField(6)]
		public List<GeneralTreasurePlaceDTO> placeList;
		

		public GeneralTreasureDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GeneralTreasureDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10890500; }
		}
	}
}
