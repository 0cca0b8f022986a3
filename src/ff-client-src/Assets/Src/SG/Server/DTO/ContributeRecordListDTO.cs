/*
 * Wraps ContributeRecordDTO entries under contract 10660400, the same number _DTOID_ returns.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10660400)]
	public class ContributeRecordListDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Nothing here stops two entries from sharing one contributeType.
		/// </summary>
		[ProtoExField(1)]
		public List<ContributeRecordDTO> contributeRecords;
		

		public ContributeRecordListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ContributeRecordListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10660400; }
		}
	}
}
