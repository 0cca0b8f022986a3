/*
 * Two repair kinds: COIN at 0 (the default), GOLD at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum RepairSoldierType
    {
        COIN = 0,
        GOLD = 1,
    }
}
