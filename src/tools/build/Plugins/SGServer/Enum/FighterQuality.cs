/*
 * Six qualities from WHITE at 0 to GOLD at 5, the same names and numbers as Quality.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum FighterQuality
    {
        WHITE = 0,
        GREEN = 1,
        BLUE = 2,
        PURPLE = 3,
        ORANGE = 4,
        GOLD = 5,
    }
}
