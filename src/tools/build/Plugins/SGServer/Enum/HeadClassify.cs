/*
 * Two head classes: NORMAL at 0 (the default), VIP at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum HeadClassify
    {
        NORMAL = 0,
        VIP = 1,
    }
}
