/*
 * Four time award kinds numbered 0 to 3, ON_CLOCK being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum TimeAwardType
    {
        ON_CLOCK = 0,
        ONLINE = 1,
        POWER = 2,
        TOMORROW_POWER = 3,
    }
}
