/*
 * Names two shop goods states as int codes 1 and 2, and a default of zero matches neither.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ShopGoodsState : int
    {
        NORMAL = 1,
        ACTIVITY_DISCOUNT = 2,
    }
}
