/*
 * One entry keyed by a double under contract 10000811, with five value fields of different types.
 */
using System;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10000811)]
	public class DoubleEntryDTO : Assets.Src.SG.System.DTO
	{
		/// <summary>
		/// Each value type has its own field, and nothing here marks which one holds the entry's
		/// value.
		/// </summary>
		[ProtoExField(1)]
		public double key;
		

		[ProtoExField(2)]
		public int intValue;
		

		[ProtoExField(3)]
		public float floatValue;
		

		[ProtoExField(4)]
		public double doubleValue;
		

		[ProtoExField(5)]
		public long longValue;
		

		[ProtoExField(6)]
		public string stringValue;
		

		public DoubleEntryDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return DoubleEntryDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10000811; }
		}
	}
}
