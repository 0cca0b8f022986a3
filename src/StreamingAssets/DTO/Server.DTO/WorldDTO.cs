/*
 * Serializable message holding HomelandDTO entries, with protocol ID 10070400.
 */
using FF.ProtoEx;

using System;
using System.Collections.Generic;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10070400)]
	public class WorldDTO : Assets.Src.SG.System.DTO
	{
		int Assets.Src.SG.System.DTO.DTOID { get { return _DTOID_; } }

		public static int _DTOID_ { get { return 10070400; } }

		/// <summary>
		/// Tag 1 is not used; homelands is serialized as field 2.
		/// </summary>
		[ProtoExField(2)]
		public List<HomelandDTO> homelands;

	}
}
