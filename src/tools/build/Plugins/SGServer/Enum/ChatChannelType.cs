/*
 * Four chat channels numbered 0 to 3, WORLD being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ChatChannelType
    {
        WORLD = 0,
        LEGION = 1,
        PERSON = 2,
        NOTICE = 3,
    }
}
