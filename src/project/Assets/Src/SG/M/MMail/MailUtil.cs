/*
 * Static mail helpers: a cached list of every MailType value, built on first use, and sender and
 * receiver name getters that return string.Empty in place of a name that IsStrNotBlank rejects.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MMail
{
    /// <summary>
    /// 邮件工具: 邮件界面页签对应的邮件类型, 收发件人名字
    /// </summary>
    class MailUtil
    {
        private static IList<MailType> mailTypeList;

        /// <summary>
        /// 邮件界面页签顺序对应的邮件类型
        /// </summary>
        public static IList<MailType> MailTypeList
        {
            get
            {
                // The enum values are fetched only while the cached list reads as blank, so later
                // reads return the same list instance.
                if (mailTypeList.IsBlank())
                {
                    mailTypeList = CommonExtensions.GetValues<MailType>();
                }
                return mailTypeList;
            }
        }

        public static string GetSenderName(Mail mail)
        {
            // Any name that IsStrNotBlank rejects is replaced by string.Empty, so callers never
            // receive that rejected value.
            return mail.SenderName.IsStrNotBlank() ? mail.SenderName : string.Empty;
        }

        public static string GetReceiverName(Mail mail)
        {
            return mail.ReceiverName.IsStrNotBlank() ? mail.ReceiverName : string.Empty;
        }
    }
}
