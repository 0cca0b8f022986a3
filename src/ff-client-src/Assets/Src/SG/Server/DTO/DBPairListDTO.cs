/*
 * Wraps DBPairDTO entries under contract 10090200, and nothing here keeps keys unique across the
 * list.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10090200)]
	public class DBPairListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<DBPairDTO> pairList;
		

		public DBPairListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DBPairListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10090200; }
		}
	}
}
