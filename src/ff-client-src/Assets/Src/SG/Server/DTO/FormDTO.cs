/*
 * Form contract with an int itemID, a list of FormIndexDTO slots and a list of long supplier
 * values, numbered 1 to 3; FormOwnerDTO groups these in its forms list.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10030000)]
	public class FormDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int itemID;
		

		[ProtoExField(2)]
		public List<FormIndexDTO> indexes;
		

		[ProtoExField(3)]
		public List<long> suppliers;
		

		public FormDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FormDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10030000; }
		}
	}
}
