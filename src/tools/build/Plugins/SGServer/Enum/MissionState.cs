/*
 * Seven mission states in order, INVALID at 0 (the default) through REWARDED at 6.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum MissionState
    {
        INVALID = 0,
        LOCK = 1,
        UNLOCK = 2,
        ACCEPTABLE = 3,
        ACCEPTED = 4,
        FINISHED = 5,
        REWARDED = 6,
    }
}
