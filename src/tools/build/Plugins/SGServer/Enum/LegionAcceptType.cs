using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum LegionAcceptType
    {
        AUTO = 0,
        ACCEPT_AUTO = 1,
        ACCEPT_REVIEW = 2,
    }
}
