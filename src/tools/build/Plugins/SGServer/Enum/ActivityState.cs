/*
 * Three activity state values with explicit numbers from 0 to 2.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ActivityState
    {
        APPLY = 0,
        READY = 1,
        GOING = 2,
    }
}
