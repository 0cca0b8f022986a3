/*
 * Runtime skill built on a SkillModel. Its ID is the model's item ID, and MaxExp is recomputed
 * from the model's formula for the current Level each time it is read.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MSkill.Domain
{
	public class Skill : BasicItem<SkillModel>
	{
		public Skill (SkillModel model): base (model)
		{
			
		}
		
		public override long ID {
			get {
				return this.Model.ItemID;
			}
		}
		
		public int Level {
			get;
			set;
		}
		
		public long Exp {
			get;
			set;
		}
		
		public long MaxExp {
			get {
				return this.Model.GetMaxExp (this.Level);
			}
		}
	}
}
