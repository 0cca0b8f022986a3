/*
 * Names three dial turn kinds with codes 1 to 3, so zero has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum SoldierDialTurnType
    {
        FREE_TURN = 1,
        NORMAL_TURN = 2,
        TEN_TURN = 3,
    }
}
