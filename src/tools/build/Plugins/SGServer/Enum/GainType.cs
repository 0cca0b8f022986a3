/*
 * One named value, CITY_PROTECTED, which is 0 and the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum GainType
    {
        CITY_PROTECTED = 0,
    }
}
