/*
 * Fourteen troop jobs numbered 0 to 13 in declared order, so CITY_DEF is the default and the three
 * ESCORT jobs take 11 to 13.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum TroopsJob
    {
        CITY_DEF = 0,
        CITY_ROB = 1,
        CITY_STATION = 2,
        MINE = 3,
        CAPITAL_WAR = 4,
        CAPITAL_RAID = 5,
        CAPITAL_STATION = 6,
        COLISEUM = 7,
        NORMAL_CAMP = 8,
        LEGION_CAMP = 9,
        EQUIP_CAMP = 10,
        ESCORT = 11,
        ESCORT_OTHERS = 12,
        ESCORT_ROB = 13,
    }
}
