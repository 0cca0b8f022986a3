/*
 * Six nations numbered 0 to 5, STATELESS at 0 being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum Nation
    {
        STATELESS = 0,
        WEI = 1,
        SHU = 2,
        WU = 3,
        QUN = 4,
        FAIRIES = 5,
    }
}
