/*
 * Four level states in order, LOCK at 0 through AWARDED at 3.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum GameLevelsState
    {
        LOCK = 0,
        NORMAL = 1,
        PASS = 2,
        AWARDED = 3,
    }
}
