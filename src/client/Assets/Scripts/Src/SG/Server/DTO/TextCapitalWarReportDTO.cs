/*
 * Capital war summary: a win count, a group war result ID, the defending legion's ID and name, the
 * attacking legions as strings, and a capital ID.
 */
using System;
using FF.ProtoEx;
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11082800)]
	public class TextCapitalWarReportDTO :Assets.Src.SG.System.DTO
	{
		public TextCapitalWarReportDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11082800;}}
		[ProtoExField(1)]
		public int winTimes;
		[ProtoExField(2)]
		public string groupWarResultID;
		[ProtoExField(3)]
		public long defLegionID;
		[ProtoExField(4)]
		public string defLegionName;
		/// <summary>
		/// attLegions is a list of strings, with no legion IDs, and stays null until assigned.
		/// </summary>
		[ProtoExField(5)]
		public List<string> attLegions;
		[ProtoExField(6)]
		public int capitalID;
	}
}
