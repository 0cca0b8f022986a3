/*
 * Battle motion for MP added to a battler, carrying MP data.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface AddMPMotion : BattleMotion, PBattler, PAlterMP, PMP
    {
    }
}
