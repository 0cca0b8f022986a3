/*
 * Pairs an int itemID with a bool beRaid at tags 1 and 2, id 10071700; a new instance reads as
 * itemID zero and beRaid false.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10071700)]
	public class BeRaidCapitalDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public bool beRaid;
		

		public BeRaidCapitalDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BeRaidCapitalDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10071700; }
		}
	}
}
