/*
 * Battle motion for MP reduced on a battler, carrying MP data.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface ReduceMPMotion : BattleMotion, PBattler, PAlterMP, PMP
    {
    }
}
