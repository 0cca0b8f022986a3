/*
 * Two camps: ATTACK at 0 (the default), DEFEND at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum Camp
    {
        ATTACK = 0,
        DEFEND = 1,
    }
}
