/*
 * Fourteen goods kinds numbered 0 to 13 in declared order, so GENERAL_CARD is the default;
 * MULT_GENERAL_SOUL at 2 and MULT_EQUIP_CHIP at 7 follow GENERAL_SOUL and EQUIP_CHIP.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum GoodsType
    {
        GENERAL_CARD = 0,
        GENERAL_SOUL = 1,
        MULT_GENERAL_SOUL = 2,
        GENERAL_TRAINING_ADVANCE = 3,
        GENERAL_TREASURE_BRAND = 4,
        SKILL_EXP_PILL = 5,
        EQUIP_CHIP = 6,
        MULT_EQUIP_CHIP = 7,
        EQUIP_STREN_INT = 8,
        EQUIP_UP_STAR = 9,
        EQUIP_UP_STAR_SECURER = 10,
        MIGRATION = 11,
        RANDOM_MIGRATION = 12,
        EQUIP_TREASURE_BRAND = 13,
    }
}
