/*
 * Two creation kinds: NOMAL at 0 (the default), SYCEE at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum LegionCreateType
    {
        NOMAL = 0,
        SYCEE = 1,
    }
}
