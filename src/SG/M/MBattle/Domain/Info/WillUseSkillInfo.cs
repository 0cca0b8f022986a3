/*
 * Has the same fields and construction as UseSkillInfo but is a separate type, so code can tell
 * the two records apart by type. Targets keeps the caller's list object rather than a copy.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MSkill.Domain;
using FF.Worker;

namespace Assets.Src.SG.M.MBattle.Domain.Info
{
    public class WillUseSkillInfo : BattleActionInfo
    {
        public WillUseSkillInfo(Battler releaser, IList<Battler> targetrs, SkillModel skill)
        {
            Releaser = releaser;
            Targets = targetrs;
            Skill = skill;
        }

        /// <summary>技能释放者</summary>
        public Battler Releaser { get; private set; }

        /// <summary>技能作用目标列表</summary>
        public IList<Battler> Targets { get; private set; }

        /// <summary>释放的技能</summary>
        public SkillModel Skill { get; private set; }

        public override string ToString()
        {
            // Targets is joined with "," inside the brackets, the same way as in UseSkillInfo.
            return "(WillUseSkillInfo -> Releaser : {0}, Targets : [{1}], Skill : {2})".Formatx(Releaser, Targets.ToString(","), Skill);
        }
    }
}
