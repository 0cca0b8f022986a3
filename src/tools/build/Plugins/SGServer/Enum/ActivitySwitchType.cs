/*
 * Twelve switch values numbered 0 to 11; every one after TIME_LIMITED_MAIN starts with OS_ and
 * ends with RANK.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ActivitySwitchType
    {
        TIME_LIMITED_MAIN = 0,
        OS_PLAYER_POWER_RANK = 1,
        OS_BUILDING_RANK = 2,
        OS_ROLE_SKILL_RANK = 3,
        OS_GENERAL_RANK = 4,
        OS_SCIENCE_RANK = 5,
        OS_EQUIP_RANK = 6,
        OS_EQUIP_INTEGRAL_RANK = 7,
        OS_SOLDIER_RANK = 8,
        OS_TROOPS_NUM_RANK = 9,
        OS_LEADER_SHIP_RANK = 10,
        OS_COLISEUM_RANK = 11,
    }
}
