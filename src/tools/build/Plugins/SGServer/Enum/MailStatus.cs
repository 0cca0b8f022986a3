/*
 * One named value, UNREAD, which is 0 and the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum MailStatus
    {
        UNREAD = 0,
    }
}
