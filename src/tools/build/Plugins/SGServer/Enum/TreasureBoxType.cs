/*
 * Four box kinds numbered 0 to 3: two EQUIP ones, then two HUNT ones.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum TreasureBoxType
    {
        NORMAL_EQUIP_TREASURE = 0,
        HIGH_EQUIP_TREASURE = 1,
        NORMAL_HUNT_TREASURE = 2,
        HIGH_HUNT_TREASURE = 3,
    }
}
