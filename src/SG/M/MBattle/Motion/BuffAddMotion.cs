/*
 * Battle motion for a buff added to a battler.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface BuffAddMotion : BattleMotion, PBattler, PBuff
    {
    }
}
