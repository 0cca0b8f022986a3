using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum HeadType
    {
        HEAD = 0,
        HEAD_PENDANT = 1,
    }
}
