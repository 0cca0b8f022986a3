/*
 * Single-field contract that holds the boolean robWin; its contract number is returned by both the
 * static ID property and the explicit one.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10530800)]
	public class EscortRobResultDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public bool robWin;
		

		public EscortRobResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EscortRobResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10530800; }
		}
	}
}
