/*
 * Five producer kinds numbered 0 to 4, SOLDIER being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ProducerType
    {
        SOLDIER = 0,
        SOLDIER_TRANSFORM = 1,
        GOODS = 2,
        SCIENCE = 3,
        GENERAL_EXP = 4,
    }
}
