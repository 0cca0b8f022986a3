/*
 * Battle motion marking the end of a battler's action.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface ActionEndMotion : BattleMotion, PBattler
    {
    }
}
