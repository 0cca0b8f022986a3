/*
 * Names two tech kinds, LEGION_LEVEL as 1 and NORMAL as 2, so zero has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum TechType
    {
        LEGION_LEVEL = 1,
        NORMAL = 2,
    }
}
