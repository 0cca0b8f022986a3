/*
 * Serializable record of one station flag for an id owned by a player. StationSettingListDTO
 * carries many of these in one message.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10071200)]
	public class StationSettingDTO :Assets.Src.SG.System.DTO
	{
		public StationSettingDTO() {}
		
		/// <summary>
		/// DTOID and _DTOID_ both return 10071200, the same number given to ProtoExContract, so
		/// changing one means changing all three.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10071200;}}
		[ProtoExField(1)]
		public long playerID;
		[ProtoExField(2)]
		public long id;
		[ProtoExField(3)]
		public bool station;
	}
}
