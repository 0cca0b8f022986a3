/*
 * Seven open kinds numbered 0 to 6: four EQUIP_TREASURE ones at 0 to 3, then three HUNT_TREASURE
 * ones at 4 to 6.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum OpenTreasureType
    {
        EQUIP_TREASURE_FREE_OPEN = 0,
        EQUIP_TREASURE_GOODS_OPEN = 1,
        EQUIP_TREASURE_SYCEE_OPEN = 2,
        EQUIP_TREASURE_MORE_OPEN = 3,
        HUNT_TREASURE_FREE_OPEN = 4,
        HUNT_TREASURE_GOODS_OPEN = 5,
        HUNT_TREASURE_MORE_OPEN = 6,
    }
}
