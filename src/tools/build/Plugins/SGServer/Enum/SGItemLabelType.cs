/*
 * Names the item label categories as explicit int codes 0 to 22, so each member keeps its number
 * even if the members are reordered.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum SGItemLabelType : int
    {
        /// <summary>
        /// INSIDE has code 0, which is also the default value of an unassigned field of this type.
        /// </summary>
        INSIDE = 0,
        RESOURCES = 1,
        GOODS = 2,
        EQUIP = 3,
        SOLIDER = 4,
        GENERAL = 5,
        TRADE_EXP = 6,
        INSIDE_EXP = 7,
        GUIDE_STEP = 8,
        CAMP_LEVELS = 9,
        PAY_PLAN = 10,
        MISSION = 11,
        TROOPS = 12,
        BUILDING = 13,
        BUILDING_TYPE = 14,
        SKILL = 15,
        NPC_FIGHTER = 16,
        SCIENCE = 17,
        ROLE_SKILL = 18,
        LEGION_TECH = 19,
        GAIN = 20,
        BUILDING_QUEUE = 21,
        GENERAL_TRAINER = 22,
    }
}
