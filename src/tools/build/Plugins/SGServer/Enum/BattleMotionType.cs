/*
 * Sixteen battle motion values numbered 0 to 15, laid out as eight adjacent pairs; each pair's
 * first member is even and its counterpart takes the next odd number.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum BattleMotionType
    {
        BATTLE_START = 0,
        BATTLE_END = 1,
        ROUND_START = 2,
        ROUND_END = 3,
        ACTION_START = 4,
        ACTION_END = 5,
        SKILL_USED = 6,
        SKILL_END = 7,
        SKILL_HURT = 8,
        SKILL_CURE = 9,
        ADD_MP = 10,
        REDUCE_MP = 11,
        BUFF_ADD = 12,
        BUFF_REMOVE = 13,
        BUFF_HURT = 14,
        BUFF_CURE = 15,
    }
}
