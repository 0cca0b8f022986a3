/*
 * One counted entry: an item ID and an item type as ints, with a long count. StuffListDTO groups
 * these.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10000900)]
	public class StuffDTO :Assets.Src.SG.System.DTO
	{
		public StuffDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10000900;}}
		[ProtoExField(1)]
		public int itemID;
		[ProtoExField(2)]
		public int itemType;
		/// <summary>
		/// number is a long while itemID and itemType are ints, so a count copied into an int needs
		/// a cast.
		/// </summary>
		[ProtoExField(3)]
		public long number;
	}
}
