/*
 * Four hit kinds numbered 0 to 3, plain HIT being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum HitType
    {
        HIT = 0,
        CRIT = 1,
        AVOID = 2,
        CRACK = 3,
    }
}
