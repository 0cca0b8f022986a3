/*
 * Wraps a list of GameSetupDTO as field 1; GameDTO carries it as setupList.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10011000)]
	public class GameSetupListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<GameSetupDTO> setupList;
		

		public GameSetupListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GameSetupListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10011000; }
		}
	}
}
