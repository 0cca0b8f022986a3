/*
 * The two digits of INDEX_a_b give a*3+b, so INDEX_1_2 is 5; INDEX_GEN follows at 6.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum FormIndex
    {
        INDEX_0_0 = 0,
        INDEX_0_1 = 1,
        INDEX_0_2 = 2,
        INDEX_1_0 = 3,
        INDEX_1_1 = 4,
        INDEX_1_2 = 5,
        INDEX_GEN = 6,
    }
}
