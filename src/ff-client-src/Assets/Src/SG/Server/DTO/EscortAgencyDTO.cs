/*
 * Escort overview under contract 10530100: a car item ID, a selfEscort EscortHeadDTO, lists of
 * escort heads and gains, and an IntListDTO of qualities.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10530100)]
	public class EscortAgencyDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int escortCarItemID;
		

		[ProtoExField(2)]
		public EscortHeadDTO selfEscort;
		

		[ProtoExField(3)]
		public List<EscortHeadDTO> escorts;
		

		[ProtoExField(4)]
		public List<EscortGainDTO> gains;
		

		/// <summary>
		/// A wrapper DTO rather than a List&lt;int&gt;, so it adds one more nesting level.
		/// </summary>
		[ProtoExField(5)]
		public IntListDTO qualities;
		

		public EscortAgencyDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return EscortAgencyDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10530100; }
		}
	}
}
