/*
 * Pairs an int itemID with a long singlePower value as fields 1 and 2; DTOID and _DTOID_ both
 * return the contract number.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10010310)]
	public class FighterPowerDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public long singlePower;
		

		public FighterPowerDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FighterPowerDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10010310; }
		}
	}
}
