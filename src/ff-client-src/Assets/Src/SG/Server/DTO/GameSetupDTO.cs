/*
 * Setting entry that pairs an int typeID with an open flag as fields 1 and 2; GameSetupListDTO
 * holds these.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10010900)]
	public class GameSetupDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int typeID;
		

		[ProtoExField(2)]
		public bool open;
		

		public GameSetupDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GameSetupDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10010900; }
		}
	}
}
