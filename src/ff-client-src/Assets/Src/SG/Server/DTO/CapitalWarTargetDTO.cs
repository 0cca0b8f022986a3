/*
 * One capital war target under contract 10550200: an item ID, occupation info, two rank type ints,
 * an applied flag, and the nested apply and result DTOs.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10550200)]
	public class CapitalWarTargetDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public CapitalOccupyInfoDTO capital;
		

		[ProtoExField(3)]
		public int attRankType;
		

		[ProtoExField(4)]
		public int defRankType;
		

		/// <summary>
		/// applied and capitalApplyDTO are separate fields, and nothing here derives one from the
		/// other.
		/// </summary>
		[ProtoExField(5)]
		public bool applied;
		

		[ProtoExField(6)]
		public CapitalWarApplyDTO capitalApplyDTO;
		

		[ProtoExField(7)]
		public CapitalWarResultDTO warResult;
		

		public CapitalWarTargetDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalWarTargetDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10550200; }
		}
	}
}
