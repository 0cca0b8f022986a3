/*
 * Reconnoitre report: the scouted place as TextPlaceDTO, a TroopsThumbDTO for its troops, a long
 * reconnoitre time and a StuffListDTO.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11081800)]
	public class TextReconnoitreReportDTO :Assets.Src.SG.System.DTO
	{
		public TextReconnoitreReportDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11081800;}}
		[ProtoExField(1)]
		public TextPlaceDTO place;
		[ProtoExField(2)]
		public TroopsThumbDTO troopsThumb;
		[ProtoExField(3)]
		public long reconnoitreTime;
		/// <summary>
		/// stuffList is null on a new object until it is assigned.
		/// </summary>
		[ProtoExField(4)]
		public StuffListDTO stuffList;
	}
}
