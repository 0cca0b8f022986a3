/*
 * Battle motion that ends the battle, carrying a camp.
 */
namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface BattleEndMotion : BattleMotion, PCamp
    {
    }
}
