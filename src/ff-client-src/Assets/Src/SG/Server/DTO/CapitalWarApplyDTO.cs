/*
 * Three int fields carried under contract 10550300, the same number _DTOID_ returns;
 * CapitalWarTargetDTO nests it as capitalApplyDTO.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10550300)]
	public class CapitalWarApplyDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int capitalTargetID;
		

		[ProtoExField(2)]
		public int allApplyNum;
		

		[ProtoExField(3)]
		public int legionApplyNum;
		

		public CapitalWarApplyDTO() : base()
		{
		}

		/// <summary>
		/// An explicit interface implementation, so DTOID is reachable only through a reference
		/// typed as the DTO interface.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalWarApplyDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10550300; }
		}
	}
}
