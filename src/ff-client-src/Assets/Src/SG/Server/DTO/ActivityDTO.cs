/*
 * Holds one activity as five tagged fields, two ints and three longs, under contract id 10980400.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10980400)]
	public class ActivityDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public int activityType;


		[ProtoExField(2)]
		public int activityState;


		[ProtoExField(3)]
		public long openTime;


		[ProtoExField(4)]
		public long closeTime;


		[ProtoExField(5)]
		public long remMills;


		public ActivityDTO() : base()
		{
		}

		/// <summary>
		/// Explicit interface member, reachable only through a DTO-typed reference; it forwards to
		/// the static property so both give 10980400.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return ActivityDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10980400; }
		}
	}
}
