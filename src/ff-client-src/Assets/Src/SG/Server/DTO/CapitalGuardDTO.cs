/*
 * Holds an int itemID, an int shares and a TroopsThumbDTO at tags 1 to 3, id 10071500; CapitalDTO
 * and CapitalDelegationListDTO both list these.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10071500)]
	public class CapitalGuardDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;


		[ProtoExField(2)]
		public int shares;


		[ProtoExField(3)]
		public TroopsThumbDTO troops;


		public CapitalGuardDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return CapitalGuardDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10071500; }
		}
	}
}
