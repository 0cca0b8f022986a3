/*
 * Names shop tabs as int codes 0 to 5, with RESOURCES as the default value of zero.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ShopTabType : int
    {
        RESOURCES = 0,
        GAINS = 1,
        GROW_UP = 2,
        SPECIAL = 3,
        BATTLE = 4,
        NORMAL = 5,
    }
}
