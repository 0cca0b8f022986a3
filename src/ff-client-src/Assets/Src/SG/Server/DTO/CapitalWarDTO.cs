/*
 * Wraps the list of capital war targets under contract 10550100, which matches _DTOID_.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10550100)]
	public class CapitalWarDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Starts null; the constructor does not create the list.
		/// </summary>
		[ProtoExField(1)]
		public List<CapitalWarTargetDTO> targets;
		

		public CapitalWarDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalWarDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10550100; }
		}
	}
}
