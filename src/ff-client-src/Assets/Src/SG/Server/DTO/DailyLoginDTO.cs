/*
 * A single open flag under contract 11150100, the number _DTOID_ also returns.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11150100)]
	public class DailyLoginDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Defaults to false when not set.
		/// </summary>
		[ProtoExField(1)]
		public bool open;
		

		public DailyLoginDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DailyLoginDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11150100; }
		}
	}
}
