/*
 * Two upgrade kinds: NORMAL at 0 (the default), SYCEE at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum BuildingUpgradeType
    {
        NORMAL = 0,
        SYCEE = 1,
    }
}
