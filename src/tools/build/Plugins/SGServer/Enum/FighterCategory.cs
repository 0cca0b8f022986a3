/*
 * Five fighter categories numbered 0 to 4, PAVISE being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum FighterCategory
    {
        PAVISE = 0,
        LANCER = 1,
        CAVALRY = 2,
        ARCHER = 3,
        GENERAL = 4,
    }
}
