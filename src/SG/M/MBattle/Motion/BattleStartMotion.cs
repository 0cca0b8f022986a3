/*
 * Battle motion for the start of the battle, with no extra data.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface BattleStartMotion : BattleMotion
    {
    }
}
