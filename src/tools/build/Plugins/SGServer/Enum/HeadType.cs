/*
 * HEAD is 1 and HEAD_PENDANT 2, so the default 0 has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum HeadType
    {
        HEAD = 1,
        HEAD_PENDANT = 2,
    }
}
