/*
 * Battle motion for a buff removed from a battler.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface BuffRemoveMotion : BattleMotion, PBattler, PBuff
    {
    }
}
