/*
 * Battle motion marking the start of a battler's action.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface ActionStartMotion : BattleMotion, PBattler
    {
    }
}
