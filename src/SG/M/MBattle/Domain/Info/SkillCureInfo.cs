/*
 * Records healing one battler received from a skill: the battler, the skill and the amount healed,
 * all fixed in the constructor. Waiting and cancelling come from BattleActionInfo.
 */
using Assets.Src.SG.M.MSkill.Domain;
using FF.Worker;

namespace Assets.Src.SG.M.MBattle.Domain.Info
{
    public class SkillCureInfo : BattleActionInfo
    {
        public SkillCureInfo(Battler battler, SkillModel skill, int cure)
        {
            Battler = battler;
            Skill = skill;
            Cure = cure;
        }

        /// <summary>战斗单位</summary>
        public Battler Battler { get; private set; }

        /// <summary>治疗该瓶的技能</summary>
        public SkillModel Skill { get; private set; }

        /// <summary>治疗量</summary>
        public int Cure { get; private set; }

        public override string ToString()
        {
            // Renders all three values through Formatx.
            return "(SkillCureInfo -> Battler : {0}, Skill : {1}, Cure : {2})".Formatx(Battler, Skill, Cure);
        }
    }
}
