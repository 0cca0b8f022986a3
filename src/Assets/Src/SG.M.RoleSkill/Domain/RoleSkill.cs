/*
 * A role skill item with a settable Level; both description strings are rebuilt from the model on
 * every read, using the current Level.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;

namespace Assets.Src.SG.M.MRoleSkill.Domain {
	using Core.Common;
	
	internal class RoleSkill : BasicItem<RoleSkillModel> {

		public RoleSkill(RoleSkillModel model) : base(model) { }

		public override long ID {
			get { return this.Model.ItemID; }
		}

		public int Level { get; set; }

		public string InfoDesc1 {
			get { return Model.GetInfoDesc1(Level); }
		}

		public string InfoDesc2 {
			get { return Model.GetInfoDesc2(Level); }
		}

	}
}
