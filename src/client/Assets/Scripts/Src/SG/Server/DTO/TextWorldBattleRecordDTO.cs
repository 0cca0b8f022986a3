/*
 * World battle record: a station flag, the attacking and defending places as TextPlaceDTO, and
 * robbed stuff as a StuffListDTO.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11081400)]
	public class TextWorldBattleRecordDTO :Assets.Src.SG.System.DTO
	{
		public TextWorldBattleRecordDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11081400;}}
		/// <summary>
		/// Tags start at 2, and no field here uses tag 1.
		/// </summary>
		[ProtoExField(2)]
		public bool station;
		[ProtoExField(3)]
		public TextPlaceDTO attackPlace;
		[ProtoExField(4)]
		public TextPlaceDTO defendPlace;
		[ProtoExField(5)]
		public StuffListDTO robStuffs;
	}
}
