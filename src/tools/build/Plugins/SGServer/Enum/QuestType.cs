/*
 * Seven quest kinds numbered 0 to 6, IDLE at 0 being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum QuestType
    {
        IDLE = 0,
        MINE = 1,
        ROB = 2,
        CITY_STATION = 3,
        CAPITAL_STATION = 4,
        CAPITAL_RAID = 5,
        CAPITAL_WAR = 6,
    }
}
