/*
 * Holds playerID, name, level and power under tags 1 to 4, id 10690100; ApplicantListDTO collects
 * these. Fresh instances have a null name and zero numbers.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10690100)]
	public class ApplicantDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long playerID;


		[ProtoExField(2)]
		public string name;


		[ProtoExField(3)]
		public int level;


		[ProtoExField(4)]
		public long power;


		public ApplicantDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ApplicantDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10690100; }
		}
	}
}
