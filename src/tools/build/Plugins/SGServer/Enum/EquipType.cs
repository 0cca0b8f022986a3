/*
 * Four equipment kinds numbered 0 to 3, WEAPON being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum EquipType
    {
        WEAPON = 0,
        ARMOR = 1,
        HELMET = 2,
        SHOES = 3,
    }
}
