/*
 * Shares exchange between two legions for a text message. It holds the gainer and payer as
 * LegionInfoDTO, each side's share count, a capital number and a shares number.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10080400)]
	public class TextCapitalSharesDTO :Assets.Src.SG.System.DTO
	{
		public TextCapitalSharesDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10080400;}}
		[ProtoExField(1)]
		public LegionInfoDTO gainer;
		[ProtoExField(2)]
		public LegionInfoDTO payer;
		[ProtoExField(3)]
		public int gainerShares;
		[ProtoExField(4)]
		public int payerShares;
		/// <summary>
		/// All four counts are ints, and no relation between them is checked here.
		/// </summary>
		[ProtoExField(5)]
		public int capital;
		[ProtoExField(6)]
		public int shares;
	}
}
