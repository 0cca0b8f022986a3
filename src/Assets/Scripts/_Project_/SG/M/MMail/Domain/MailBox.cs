/*
 * One mailbox of a given MailBoxType. It holds its mails in a DataSet keyed by mail ID, exposes
 * them and the unread subset as streams, and keeps a list of recent players. The box type is also
 * its key.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common.Stream;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMail.Domain
{
    /// <summary>
    /// 邮箱实体
    /// </summary>
    class MailBox:Keyable<MailBoxType>
    {
        public MailBoxType Type { get; private set; }

        public DataSet<long, Mail> MailSet { get; private set; }

        public Stream<Mail> MailStream { get { return MailSet.Stream; } }

        /// <summary>
        /// Filter runs on each access against the current mails, so the result reflects the latest
        /// IsUnread state.
        /// </summary>
        public Stream<Mail> UnreadStream { get { return MailStream.Filter(mail => mail.IsUnread); } }

        public IList<BasicPlayer> RecentlyList { get; private set; }

        public Mail GetMail(long id) { return MailSet.GetData(id); }

        public MailBox(MailBoxType type)
        {
            Type = type;
            // Both collections are created here, so the stream getters and GetMail can be called
            // on a fresh, empty box.
            MailSet = new DataSet<long, Mail>();
            RecentlyList = new List<BasicPlayer>();
        }

        public MailBoxType GetKey()
        {
            return Type;
        }
    }
}
