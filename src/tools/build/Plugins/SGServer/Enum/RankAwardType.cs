/*
 * Four rank award kinds numbered 0 to 3, DAILY_COLISEUM being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum RankAwardType
    {
        DAILY_COLISEUM = 0,
        OS_LEGION_LEVEL_RANK = 1,
        OS_LEGION_LEVEL_RANK_CHIEF = 2,
        OS_LEGION_POWER_RANK = 3,
    }
}
