/*
 * Writable troop data for battle: camp, name, level and battler IDs, with Outer returning the
 * BattleTroop it backs.
 */
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBattle.Domain
{
    public interface InnerBattleTroop
    {
        Camp Camp { get; set; }

        string Name { get; set; }

        int Level { get; set; }

        IList<int> BattlerIDs { get; set; }

        BattleTroop Outer { get; }
    }
}
