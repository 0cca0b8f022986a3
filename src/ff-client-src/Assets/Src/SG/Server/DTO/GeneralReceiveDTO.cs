/*
 * Pairs an int action with one nested GeneralDTO as fields 1 and 2, under its own contract number.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10890400)]
	public class GeneralReceiveDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int action;
		

		[ProtoExField(2)]
		public GeneralDTO general;
		

		public GeneralReceiveDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GeneralReceiveDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10890400; }
		}
	}
}
