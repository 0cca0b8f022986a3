/*
 * Combat attribute kinds valued zero to eleven, plus format types for normal, percent and
 * attack-range values.
 */
namespace Assets.Src.SG.M.MCommon.Base.Domain
{
    public enum AttrType
    {
        ATTACK = 0,
        MAX_HP = 1,
        DEAD_WEIGHT = 2,
        HIT = 3,
        AVOID = 4,
        CRIT = 5,
        DECRIT = 6,
        STAB = 7,
        SHIELD = 8,
        CRACK = 9,
        TOUGH = 10,
        ATTACK_RANGE = 11
    }

    public enum AttrFormatType
    {
        NORMAL = 0,
        PERCENT = 1,
        ATK_RANGE = 2
    }
}
