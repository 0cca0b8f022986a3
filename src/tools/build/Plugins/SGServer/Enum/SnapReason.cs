/*
 * Names snap reasons, and the only member is COLISEUM_PRIZE with code 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum SnapReason
    {
        COLISEUM_PRIZE = 1,
    }
}
