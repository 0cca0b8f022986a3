/*
 * Escort event for a text message. It holds the escorting player's ID and name, a car item ID, an
 * optional helper, and a gained item ID with a float reward.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(11082600)]
	public class TextEscortDTO :Assets.Src.SG.System.DTO
	{
		public TextEscortDTO() {}
		
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)11082600;}}
		[ProtoExField(1)]
		public long playerID;
		[ProtoExField(2)]
		public string playerName;
		[ProtoExField(3)]
		public int carItemID;
		/// <summary>
		/// hasHelper is a separate flag, and nothing here clears helperPlayerID or helperPlayerName
		/// when it is false.
		/// </summary>
		[ProtoExField(4)]
		public bool hasHelper;
		[ProtoExField(5)]
		public long helperPlayerID;
		[ProtoExField(6)]
		public string helperPlayerName;
		[ProtoExField(7)]
		public int escortGainItemID;
		[ProtoExField(8)]
		public float escortGainReward;
	}
}
