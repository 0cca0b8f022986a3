/*
 * Shared peakedness entry for a text: a share name and type ID, plus top and own data as
 * PeakednessTopDataDTO and PeakednessOwnDataDTO.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11080900)]
	public class TextSharePeakednessDTO :Assets.Src.SG.System.DTO
	{
		public TextSharePeakednessDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11080900;}}
		[ProtoExField(1)]
		public string shareName;
		[ProtoExField(2)]
		public int shareTypeID;
		/// <summary>
		/// Both data fields are null on a new object until they are assigned.
		/// </summary>
		[ProtoExField(3)]
		public PeakednessTopDataDTO topData;
		[ProtoExField(4)]
		public PeakednessOwnDataDTO ownData;
	}
}
