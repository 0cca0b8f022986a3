/*
 * Two plan kinds: NONE at 0 (the default), CARD at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum PayPlanType
    {
        NONE = 0,
        CARD = 1,
    }
}
