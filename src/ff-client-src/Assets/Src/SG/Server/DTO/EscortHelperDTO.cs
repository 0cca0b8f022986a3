/*
 * Wire contract for one escort helper entry, with six numbered fields that include a nested
 * TroopsThumbDTO; EscortHelperListDTO carries these entries in a list.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10530600)]
	public class EscortHelperDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long playerID;
		

		[ProtoExField(2)]
		public string playerName;
		

		[ProtoExField(3)]
		public int genderID;
		

		[ProtoExField(4)]
		public int head;
		

		[ProtoExField(5)]
		public long power;
		

		[ProtoExField(6)]
		public TroopsThumbDTO troops;
		

		public EscortHelperDTO() : base()
		{
		}

		/// <summary>
		/// Forwards to _DTOID_, which keeps a single source for the number.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EscortHelperDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10530600; }
		}
	}
}
