/*
 * Pairs two StuffListDTO values, awards and costs, at tags 1 and 2, id 11082100; both stay null on
 * a fresh instance.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(11082100)]
	public class BattleTradesDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public StuffListDTO awards;


		[ProtoExField(2)]
		public StuffListDTO costs;


		public BattleTradesDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BattleTradesDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 11082100; }
		}
	}
}
