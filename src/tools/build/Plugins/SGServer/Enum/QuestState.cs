/*
 * Five quest states numbered 0 to 4, from GO_TO to DONE.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum QuestState
    {
        GO_TO = 0,
        EXECUTE = 1,
        COME_BACK = 2,
        FINISH = 3,
        DONE = 4,
    }
}
