/*
 * Six positions, NONE at 0 (the default), then CHIEF at 1 through NORMAL at 5.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum LegionPosition
    {
        NONE = 0,
        CHIEF = 1,
        VICE_CHIEF = 2,
        CAPTAIN = 3,
        ELITE = 4,
        NORMAL = 5,
    }
}
