/*
 * Wraps BuildQueueDTO entries in buildQueues at tag 1, id 10700300; BuildingListDTO nests this
 * whole wrapper rather than a bare list.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10700300)]
	public class BuildQueueListDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public List<BuildQueueDTO> buildQueues;
		

		public BuildQueueListDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BuildQueueListDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10700300; }
		}
	}
}
