/*
 * Battle motion for a used skill, with releaser, targets and aim index.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface SkillUsedMotion : BattleMotion, PReleaser, PTargets, PSkill, PAimIndex
    {
    }
}
