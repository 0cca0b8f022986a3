/*
 * Holds an itemID, an itemType and a long number under tags 1 to 3, id 10000100; AwardListDTO
 * groups these, and battle and activity DTOs embed that list.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10000100)]
	public class AwardDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;


		[ProtoExField(2)]
		public int itemType;


		[ProtoExField(3)]
		public long number;


		public AwardDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return AwardDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10000100; }
		}
	}
}
