/*
 * Names shop goods kinds, NORMAL as 1 and SPECIAL as 2, and a default of zero matches neither.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ShopGoodsType : int
    {
        NORMAL = 1,
        SPECIAL = 2,
    }
}
