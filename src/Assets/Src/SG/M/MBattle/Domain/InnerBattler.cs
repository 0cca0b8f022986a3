/*
 * Writable battler data: IDs, level, star, current and maximum HP, MP, unit max HP and fighter
 * model, with Outer returning the matching Battler.
 */
using Assets.Src.SG.M.MFighter.Domain;

namespace Assets.Src.SG.M.MBattle.Domain
{
    public interface InnerBattler
    {
        int ID { get; set; }

        int ItemID { get; set; }

        int Level { get; set; }

        int Star { get; set; }

        int HP { get; set; }

        int MaxHP { get; set; }

        int MP { get; set; }

        int UnitMaxHP { get; set; }

        FighterModel FighterModel { get; set; }

        Battler Outer { get; }
    }
}
