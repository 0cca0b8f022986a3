/*
 * Ten form kinds numbered 0 to 9, MAIN_CITY the default and the three ESCORT values last.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum FormType
    {
        MAIN_CITY = 0,
        BATTLE = 1,
        JOBS = 2,
        TEMPLATE = 3,
        NPC = 4,
        CAPITAL_WAR = 5,
        ARENA = 6,
        ESCORT = 7,
        ESCORT_OTHERS = 8,
        ESCORT_ROB = 9,
    }
}
