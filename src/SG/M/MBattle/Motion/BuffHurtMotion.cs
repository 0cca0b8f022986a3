/*
 * Battle motion for harm from a buff, with harm and HP data.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface BuffHurtMotion : BattleMotion, PBattler, PBuff, PHarm, PHP
    {
    }
}
