/*
 * Wraps a list of StationSettingDTO records so a whole set of station flags travels as one
 * message.
 */
using System;
using FF.ProtoEx;
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10071300)]
	public class StationSettingListDTO :Assets.Src.SG.System.DTO
	{
		public StationSettingListDTO() {}
		
		/// <summary>
		/// Both ID properties return 10071300, matching the contract attribute above.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10071300;}}
		/// <summary>
		/// The empty constructor leaves settings null, and nothing in this class creates the list.
		/// </summary>
		[ProtoExField(1)]
		public List<StationSettingDTO> settings;
	}
}
