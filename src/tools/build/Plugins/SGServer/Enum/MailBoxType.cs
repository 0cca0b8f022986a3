/*
 * Five mailbox kinds numbered 0 to 4, SYSTEM being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum MailBoxType
    {
        SYSTEM = 0,
        PLAYER = 1,
        LEGION = 2,
        COLISEUM = 3,
        COLISEUM_MEMBER = 4,
    }
}
