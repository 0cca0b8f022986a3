/*
 * Holds an int capitalID, a LegionInfoDTO and an int shares at tags 1 to 3, id 10080500;
 * CapitalOccupyInfoListDTO gathers these in its capitals list.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10080500)]
	public class CapitalOccupyInfoDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int capitalID;


		[ProtoExField(2)]
		public LegionInfoDTO legionInfo;


		[ProtoExField(3)]
		public int shares;


		public CapitalOccupyInfoDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalOccupyInfoDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10080500; }
		}
	}
}
