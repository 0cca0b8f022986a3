/*
 * Two card kinds: PERMANENT at 0 (the default), TIMELINESS at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum CardType
    {
        PERMANENT = 0,
        TIMELINESS = 1,
    }
}
