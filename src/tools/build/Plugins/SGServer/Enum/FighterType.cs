/*
 * Three fighter types numbered 0 to 2, PL_GENERAL being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum FighterType
    {
        PL_GENERAL = 0,
        PL_SOLDIER = 1,
        NPC_GENERAL = 2,
    }
}
