/*
 * Serialized item model for a legion technology, whose item type is LEGION_TECH. Max exp comes
 * from a formula string run through LuaUtils with one variable, level, so each GetMaxExp call
 * evaluates it again. The tech type string is converted to TechType on every read.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using UnityEngine;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MLegionTech.Domain
{
	[Serializable]
	internal class LegionTechModel : BasicItemModel
	{
		[SerializeField]
		private int unlockLevel;
		[SerializeField]
		private string detailDesc;
		[SerializeField]
		private string techType;
		[SerializeField]
		private string maxExpFX;
		public override SGItemType ItemType
		{
			get
			{
				return SGItemType.LEGION_TECH;
			}
		}
		public int UnlockLevel
		{
			get
			{
				return this.unlockLevel;
			}
		}
		public long GetMaxExp(int level)
		{
			return this.CountValue(level);
		}
		public string DetailDesc
		{
			get
			{
				return this.detailDesc;
			}
		}
		public TechType TechType
		{
			get
			{
				return this.techType.ToEnum<TechType>();
			}
		}
		private long CountValue(int level)
		{
			Dictionary<string, object> envTable = new Dictionary<string, object>();
			envTable["level"] = level;
			return LuaUtils.RunFxGetLong(this.maxExpFX, envTable, true);
		}
	}
}
