/*
 * Serializable VIP state message with protocol ID 10540100, returned both by the DTO interface's
 * DTOID and by the static _DTOID_.
 */
using FF.ProtoEx;

using System;
using System.Collections.Generic;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10540100)]
	public class VipDTO : Assets.Src.SG.System.DTO
	{
		int Assets.Src.SG.System.DTO.DTOID { get { return _DTOID_; } }

		public static int _DTOID_ { get { return 10540100; } }

		[ProtoExField(1)]
		public long playerID;

		[ProtoExField(2)]
		public int level;

		[ProtoExField(3)]
		public long exp;

		[ProtoExField(4)]
		public long maxExp;

		/// <summary>
		/// Serialized field tags skip 5, so capacityItem is tag 6.
		/// </summary>
		[ProtoExField(6)]
		public CapacityItemDTO capacityItem;

		[ProtoExField(7)]
		public List<int> gifts;

	}
}
