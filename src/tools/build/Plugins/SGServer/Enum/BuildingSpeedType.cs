/*
 * Four BuildingSpeedType values numbered 0 to 3 in declared order, VIP the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum BuildingSpeedType
    {
        VIP = 0,
        SYCEE = 1,
        GOODS = 2,
        GOODS_AUTO_BUY = 3,
    }
}
