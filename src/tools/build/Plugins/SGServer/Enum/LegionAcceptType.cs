using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum LegionAcceptType
    {
        ACCEPT_AUTO = 1,
        // the legion views read the auto accept as AUTO; creating and saving send ACCEPT_AUTO
        AUTO = ACCEPT_AUTO,
        ACCEPT_REVIEW = 2,
    }
}
