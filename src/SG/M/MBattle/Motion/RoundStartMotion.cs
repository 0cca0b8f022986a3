/*
 * Battle motion for the start of a round.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface RoundStartMotion : BattleMotion, PRound
    {
    }
}
