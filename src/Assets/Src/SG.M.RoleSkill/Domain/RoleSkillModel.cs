/*
 * Static definition of a role skill whose description templates are filled with an effect value
 * computed from the level.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MRoleSkill.Domain {
	internal class RoleSkillModel : BasicItemModel {

		public override SGItemType ItemType {
			get { return SGItemType.ROLE_SKILL; }
		}

		[SerializeField]
		private string effectFX;

		[SerializeField]
		private string infoDesc1;

		[SerializeField]
		private string infoDesc2;

		private const string LUA_PNAME_LEVEL = "level";

		public string GetInfoDesc1(int level) {
			return infoDesc1.Formatx(CountEffectValue(level));
		}

		public string GetInfoDesc2(int level) {
			return infoDesc2.Formatx(CountEffectValue(level));
		}

		private LuaFunction mFxFunc;

		/// <summary>
		/// Runs effectFX through RunFxGetInt with the single parameter level, so level 3 passes
		/// {level: 3}. The int result is then formatted into the description text.
		/// </summary>
		private int CountEffectValue(int level) {
			var pm = new Dictionary<string, object> {
				{ LUA_PNAME_LEVEL , level }
			};

			return effectFX.RunFxGetInt(pm);
		}

	}
}
