/*
 * Names five speaker kinds with explicit codes 1 to 5, so zero has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum SpeakerType
    {
        PERSON = 1,
        WORLD = 2,
        LEGION = 3,
        NOTICE = 4,
        LEGION_MEMBER = 5,
    }
}
