/*
 * Four mail kinds numbered 0 to 3, LETTER being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum MailType
    {
        LETTER = 0,
        AWARD = 1,
        REPORT = 2,
        SEND = 3,
    }
}
