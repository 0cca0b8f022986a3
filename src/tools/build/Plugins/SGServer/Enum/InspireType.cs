/*
 * Two inspire kinds: CAPITAL_WAR_GOLD at 0 (the default), CAPITAL_WAR_SYCEE at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum InspireType
    {
        CAPITAL_WAR_GOLD = 0,
        CAPITAL_WAR_SYCEE = 1,
    }
}
