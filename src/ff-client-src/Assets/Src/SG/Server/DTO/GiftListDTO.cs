/*
 * Gift group with an itemID, a long currentData, a buy flag and a list of GiftDTO entries, as
 * fields 1 to 4; GameDTO carries a list of these groups.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11110200)]
	public class GiftListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public long currentData;
		

		[ProtoExField(3)]
		public bool buy;
		

		[ProtoExField(4)]
		public List<GiftDTO> giftList;
		

		public GiftListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GiftListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11110200; }
		}
	}
}
