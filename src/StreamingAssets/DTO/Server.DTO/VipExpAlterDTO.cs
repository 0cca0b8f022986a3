/*
 * Serializable message carrying VIP exp, maxExp and recvNum values, with protocol ID 10540200
 * returned by DTOID and _DTOID_.
 */
using FF.ProtoEx;

using System;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10540200)]
	public class VipExpAlterDTO : Assets.Src.SG.System.DTO
	{
		int Assets.Src.SG.System.DTO.DTOID { get { return _DTOID_; } }

		public static int _DTOID_ { get { return 10540200; } }

		[ProtoExField(1)]
		public long exp;

		[ProtoExField(2)]
		public long maxExp;

		[ProtoExField(3)]
		public long recvNum;

	}
}
