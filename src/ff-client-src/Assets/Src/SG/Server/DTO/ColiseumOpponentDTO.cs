/*
 * One coliseum opponent under contract 10870200: a record id, player ID, name, symbol, level,
 * power and rank.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10870200)]
	public class ColiseumOpponentDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// id and playerID are separate long fields, so an opponent entry and its player are
		/// identified independently.
		/// </summary>
		[ProtoExField(1)]
		public long id;
		

		[ProtoExField(2)]
		public long playerID;
		

		[ProtoExField(3)]
		public string name;
		

		[ProtoExField(4)]
		public string symbol;
		

		[ProtoExField(5)]
		public int level;
		

		[ProtoExField(6)]
		public long power;
		

		[ProtoExField(7)]
		public int rank;
		

		public ColiseumOpponentDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ColiseumOpponentDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10870200; }
		}
	}
}
