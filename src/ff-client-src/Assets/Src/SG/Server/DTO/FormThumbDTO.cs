/*
 * Summary contract with number, maxNumber and deadWeight ints, followed by a list of
 * FighterThumbDTO in field 4.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10030400)]
	public class FormThumbDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int number;
		

		[ProtoExField(2)]
		public int maxNumber;
		

		[ProtoExField(3)]
		public int deadWeight;
		

		/// <summary>
		/// This indexes list holds FighterThumbDTO entries, unlike FormDTO.indexes, which holds
		/// FormIndexDTO.
		/// </summary>
		[ProtoExField(4)]
		public List<FighterThumbDTO> indexes;
		

		public FormThumbDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FormThumbDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10030400; }
		}
	}
}
