/*
 * Names shop kinds by explicit codes, and code 2 between NORMAL and LEGION_PERSON has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ShopType : int
    {
        NORMAL = 1,
        LEGION_PERSON = 3,
        LEGION = 4,
        COLISEUM = 5,
        TIME_LIMIT_DISCOUNT = 6,
    }
}
