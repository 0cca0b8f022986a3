/*
 * Wraps a plain List<bool> at tag 1 with id 10000806, so a sequence of flags can travel as one
 * DTO.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10000806)]
	public class BooleanListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<bool> values;
		

		public BooleanListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BooleanListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10000806; }
		}
	}
}
