/*
 * AWARD_1 to AWARD_3 carry their own digit as value; the default 0 is unnamed.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum LoginAwardType
    {
        AWARD_1 = 1,
        AWARD_2 = 2,
        AWARD_3 = 3,
    }
}
