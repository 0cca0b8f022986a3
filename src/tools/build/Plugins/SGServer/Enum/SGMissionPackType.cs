/*
 * Names mission pack kinds by explicit codes, starting at 1, so zero has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum SGMissionPackType
    {
        MAIN = 1,
        WEEKLY = 2,
        DAILY = 3,
        ACHIEVEMENT = 4,
        LEGION_ACTI = 5,
        FEATURE_MISS = 6,
        PAY_PLAN = 7,
        MEAL = 8,
        TIME_LIMITED = 9,
        PERIOD_ACTIVITY = 10,
        /// <summary>
        /// The codes jump from 10 to 12, so casting 11 to this type gives a value with no name.
        /// </summary>
        INVITATION = 12,
        OS_CITY = 13,
        CAPITAL_OCCUPY = 14,
        VIP_WELFARE = 15,
        LOGIN_GOAL = 16,
        TOTAL_PAY_PLAN = 17,
    }
}
