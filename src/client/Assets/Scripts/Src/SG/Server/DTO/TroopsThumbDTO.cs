/*
 * Thumbnail of a troop owner for reports such as TextReconnoitreReportDTO. It holds the item ID,
 * name, level, vip, legion, head and head pendant, station flag, FormThumbDTO form, symbol and
 * power.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10050100)]
	public class TroopsThumbDTO :Assets.Src.SG.System.DTO
	{
		public TroopsThumbDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10050100;}}
		[ProtoExField(1)]
		public int itemID;
		[ProtoExField(2)]
		public string name;
		[ProtoExField(3)]
		public int level;
		[ProtoExField(4)]
		public int vip;
		[ProtoExField(5)]
		public LegionInfoDTO legion;
		[ProtoExField(6)]
		public int head;
		[ProtoExField(7)]
		public int headPendant;
		[ProtoExField(8)]
		public bool station;
		[ProtoExField(9)]
		public FormThumbDTO form;
		[ProtoExField(10)]
		public string symbol;
		/// <summary>
		/// power is a long while level and vip are ints.
		/// </summary>
		[ProtoExField(11)]
		public long power;
	}
}
