/*
 * A list of string keys under contract 10090300; DBPairDTO's key is also a string.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10090300)]
	public class DBKeyListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<string> keyList;
		

		public DBKeyListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DBKeyListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10090300; }
		}
	}
}
