/*
 * Names six contribution kinds with explicit codes 1 to 6, so zero has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum TechContributeType
    {
        SYCEE = 1,
        GOLD = 2,
        IRON = 3,
        WOOD = 4,
        FOOD = 5,
        SILVER = 6,
    }
}
