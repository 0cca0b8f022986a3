/*
 * One place entry in GeneralTreasureDTO.placeList, pairing an itemID with an open flag as fields 1
 * and 2.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10890600)]
	public class GeneralTreasurePlaceDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public bool open;
		

		public GeneralTreasurePlaceDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GeneralTreasurePlaceDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10890600; }
		}
	}
}
