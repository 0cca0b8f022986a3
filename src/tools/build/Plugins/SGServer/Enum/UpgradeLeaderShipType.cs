/*
 * Two upgrade kinds: GOODS at 0 (the default), SYCEE at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum UpgradeLeaderShipType
    {
        GOODS = 0,
        SYCEE = 1,
    }
}
