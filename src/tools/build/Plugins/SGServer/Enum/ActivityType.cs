/*
 * The only member, CAPITAL_WAR, is zero, so an unset ActivityType value reads as CAPITAL_WAR.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ActivityType
    {
        CAPITAL_WAR = 0,
    }
}
