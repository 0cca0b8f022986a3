/*
 * A list of FormIndexDTO entries named indexes, under contract 10030600.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10030600)]
	public class EmbattledDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Order and duplicates in this list are not checked here.
		/// </summary>
		[ProtoExField(1)]
		public List<FormIndexDTO> indexes;
		

		public EmbattledDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EmbattledDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10030600; }
		}
	}
}
