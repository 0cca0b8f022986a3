/*
 * Battle motion for skill harm combining HP, harm, PImmHarm, hit type and times.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface SkillHurtMotion : BattleMotion, PBattler, PSkill, PHP, PHarm, PImmHarm, PHitType, PTimes
    {
    }
}
