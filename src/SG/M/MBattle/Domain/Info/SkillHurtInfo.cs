/*
 * Records damage one battler took from a skill. It holds the HP lost (Harm), the damage-reduction
 * HP lost (ImmHarm), the hit type and whether the hit was fatal. All values are fixed in the
 * constructor.
 */
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MBattle.Domain.Info
{
    public class SkillHurtInfo : BattleActionInfo
    {
        public SkillHurtInfo(Battler battler, SkillModel skill, int harm, int immHarm, HitType hitType, bool death)
        {
            Battler = battler;
            Skill = skill;
            Harm = harm;
            ImmHarm = immHarm;
            HitType = hitType;
            Death = death;
        }

        /// <summary>战斗单位</summary>
        public Battler Battler { get; private set; }

        /// <summary>扣除的HP数</summary>
        public int Harm { get; private set; }

        /// <summary>扣除的免损HP</summary>
        public int ImmHarm { get; private set; }

        /// <summary>命中类型</summary>
        public HitType HitType { get; private set; }

        /// <summary>是否致死</summary>
        public bool Death { get; private set; }

        /// <summary>伤害该瓶的技能</summary>
        public SkillModel Skill { get; private set; }

        public override string ToString()
        {
            // The output lists the battler, Harm, ImmHarm, HitType and Death, for example
            // "(SkillHurtInfo -> Battler : b, Harm : 30, ImmHarm : 10, HitType : h, Death :
            // False)".
            return "(SkillHurtInfo -> Battler : {0}, Harm : {1}, ImmHarm : {2}, HitType : {3}, Death : {4})".Formatx(Battler, Harm, ImmHarm, HitType, Death);
        }
    }
}
