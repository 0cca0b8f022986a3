/*
 * Battle motion for healing from a skill, with cure and HP data.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface SkillCureMotion : BattleMotion, PBattler, PSkill, PCure, PHP
    {
    }
}
