/*
 * Holds an int itemID, a RoleDTO lord with int lordShares, a CapitalGuardDTO list, a RankListDTO
 * and a LegionInfoDTO under tags 1 to 6, id 10071400; every reference field starts null.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10071400)]
	public class CapitalDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;


		[ProtoExField(2)]
		public RoleDTO lord;


		[ProtoExField(3)]
		public int lordShares;


		[ProtoExField(4)]
		public List<CapitalGuardDTO> guards;


		[ProtoExField(5)]
		public RankListDTO rank;


		[ProtoExField(6)]
		public LegionInfoDTO lordLegion;


		public CapitalDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10071400; }
		}
	}
}
