/*
 * Battle motion for the end of a round.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface RoundEndMotion : BattleMotion, PRound
    {
    }
}
