/*
 * Battle motion for healing from a buff, with cure and HP data.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface BuffCureMotion : BattleMotion, PBattler, PBuff, PCure, PHP
    {
    }
}
