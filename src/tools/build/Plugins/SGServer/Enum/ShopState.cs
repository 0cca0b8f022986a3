/*
 * Names the open and closed shop states as codes 1 and 2, so zero has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ShopState : int
    {
        OPEN = 1,
        CLOSE = 2,
    }
}
