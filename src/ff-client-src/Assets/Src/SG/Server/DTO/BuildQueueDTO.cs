/*
 * Holds a long id, a long buildingID and a TimeTriggerDTO at tags 1 to 3, id 10700200;
 * BuildQueueListDTO and BuildResultDTO both embed it.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10700200)]
	public class BuildQueueDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public long id;


		[ProtoExField(2)]
		public long buildingID;


		[ProtoExField(3)]
		public TimeTriggerDTO timeTrigger;


		public BuildQueueDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return BuildQueueDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10700200; }
		}
	}
}
