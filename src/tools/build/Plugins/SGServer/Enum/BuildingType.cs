/*
 * Numbers building kinds one apart from NONE at 0 to LEGION at 16, so an uninitialized
 * BuildingType field reads as NONE.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum BuildingType
    {
        NONE = 0,
        IMPERIAL_CITY = 1,
        FARMLAND = 2,
        LOGGING_CAMP = 3,
        IRON_MINE = 4,
        SILVER_MINE = 5,
        MINT = 6,
        STORAGE = 7,
        BARRACKS = 8,
        PARADE_GROUND = 9,
        ACADEMY = 10,
        SMITHY = 11,
        MANUFACTURER = 12,
        GENERAL = 13,
        GRAND_COUNCIL = 14,
        COLOSSEO = 15,
        LEGION = 16,
    }
}
