/*
 * Five gift kinds numbered 0 to 4, GROW_GIFT being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum GiftType
    {
        GROW_GIFT = 0,
        LEVEL_GIFT = 1,
        STAR_SERVER_GIFT = 2,
        COUNT_PAY_GIFT = 3,
        ROB_CITY = 4,
    }
}
