/*
 * Holds a string groupWarID and an int winCamp under contract 10550500; CapitalWarTargetDTO nests
 * it as warResult.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10550500)]
	public class CapitalWarResultDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public string groupWarID;
		

		/// <summary>
		/// A raw int; this DTO applies no enum type to it.
		/// </summary>
		[ProtoExField(2)]
		public int winCamp;
		

		public CapitalWarResultDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalWarResultDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10550500; }
		}
	}
}
