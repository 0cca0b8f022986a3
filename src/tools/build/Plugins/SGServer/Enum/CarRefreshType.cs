/*
 * Three refresh kinds numbered 0 to 2, FREE being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum CarRefreshType
    {
        FREE = 0,
        NORMAL = 1,
        SYCEE = 2,
    }
}
