/*
 * Keyed record with one slot for each of the int, float, double, long and string value types.
 */
using System;
using FF.ProtoEx;
namespace Assets.Src.SG.Server.DTO
{
	[global::System.Serializable, ProtoExContract(10000807)]
	public class StringEntryDTO :Assets.Src.SG.System.DTO
	{
		public StringEntryDTO() {}
		
		/// <summary>
		/// DTOID returns _DTOID_, which repeats the contract number 10000807.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return (int)_DTOID_;}}
		public new static int _DTOID_{get{return (int)10000807;}}
		/// <summary>
		/// No field records which slot holds the value. A fresh object has zero in every numeric
		/// slot and null in both strings.
		/// </summary>
		[ProtoExField(1)]
		public string key;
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
	}
}
