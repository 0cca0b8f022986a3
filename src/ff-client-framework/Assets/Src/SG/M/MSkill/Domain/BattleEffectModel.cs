/*
 * Read-only serializable record for one battle effect of a skill, exposed to Lua. Its fields are
 * filled by serialization and are only read through the properties.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MSkill.Domain
{
	[Serializable()]
	[CustomLuaClass]
	public class BattleEffectModel
	{
		[SerializeField]
		string name;
		
		[SerializeField]
		int delay;
		
		[SerializeField]
		int totalTimes;
		
		[SerializeField]
		int targetTimes;

		public BattleEffectModel ()
		{
		
		}
		
		public string Name {
			get {
				return name;
			}
		}
		
		public int Delay {
			get {
				return delay;
			}
		}
		
		/// <summary>
		/// Divides the stored delay by 1000, so a delay of 1500 yields 1.5.
		/// </summary>
		public float DelaySec {
			get {
				return delay / 1000.0f;
			}
		}
		
		public int TotalTimes {
			get {
				return totalTimes;
			}
		}
		
		public int TargetTimes {
			get {
				return targetTimes;
			}
		}
	}
}
