/*
 * Failed attempt record: who tried (tags 101 to 103) and the action. It also holds the item ID,
 * item type, demand type, expected value and an id.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10000600)]
	public class TryToDoFailDTO :Assets.Src.SG.System.DTO
	{
		public TryToDoFailDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10000600;}}
		/// <summary>
		/// playerID is an int here, unlike the long playerID fields in the other DTOs, so a long ID
		/// needs a narrowing cast to fit.
		/// </summary>
		[ProtoExField(101)]
		public int playerID;
		[ProtoExField(102)]
		public string playerName;
		[ProtoExField(103)]
		public int action;
		[ProtoExField(1)]
		public int itemID;
		[ProtoExField(2)]
		public int itemType;
		[ProtoExField(3)]
		public int demandType;
		[ProtoExField(5)]
		public long expectValue;
		[ProtoExField(6)]
		public long id;
	}
}
