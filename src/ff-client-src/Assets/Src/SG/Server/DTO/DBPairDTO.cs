/*
 * One string key and string value under contract 10090100; DBPairListDTO carries several of them.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10090100)]
	public class DBPairDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public string key;
		

		/// <summary>
		/// A string, so values of other types travel as text.
		/// </summary>
		[ProtoExField(2)]
		public string value;
		

		public DBPairDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DBPairDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10090100; }
		}
	}
}
