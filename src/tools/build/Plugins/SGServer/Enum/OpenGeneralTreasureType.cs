/*
 * Eight open kinds numbered 0 to 7: the three COIN ones first, then the five SYCEE ones ending at
 * HIGH_SYCEE_OPEN.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum OpenGeneralTreasureType
    {
        FREE_COIN_OPEN = 0,
        GOODS_COIN_OPEN = 1,
        COIN_OPEN = 2,
        FREE_SYCEE_OPEN = 3,
        GOODS_SYCEE_OPEN = 4,
        SYCEE_OPEN = 5,
        GOODS_HIGH_SYCEE_OPEN = 6,
        HIGH_SYCEE_OPEN = 7,
    }
}
