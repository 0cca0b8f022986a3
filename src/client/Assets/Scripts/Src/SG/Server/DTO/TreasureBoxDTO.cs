/*
 * One treasure box: a box type, a needed count, an id and a cost as ActionResultDTO.
 * TreasureBoxListDTO lists these.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11060200)]
	public class TreasureBoxDTO :Assets.Src.SG.System.DTO
	{
		public TreasureBoxDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11060200;}}
		[ProtoExField(1)]
		public int boxType;
		/// <summary>
		/// Tags jump from 1 to 6, so keep each number with its field when editing.
		/// </summary>
		[ProtoExField(6)]
		public int needTimes;
		[ProtoExField(7)]
		public long id;
		[ProtoExField(8)]
		public ActionResultDTO cost;
	}
}
