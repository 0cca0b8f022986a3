/*
 * Holds two lists, FormPointDTO points and FormDTO forms, as fields 1 and 2; GameDTO carries it as
 * formOwner.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10030300)]
	public class FormOwnerDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<FormPointDTO> points;
		

		[ProtoExField(2)]
		public List<FormDTO> forms;
		

		public FormOwnerDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return FormOwnerDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10030300; }
		}
	}
}
