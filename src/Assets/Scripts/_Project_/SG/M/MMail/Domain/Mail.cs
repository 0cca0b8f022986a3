/*
 * Client-side mail entity built from a server MailDTO plus its TextContent. The constructor and a
 * later refresh both go through Update, so both fill every field the same way. Status, lock and
 * claimed flags can then change locally through small setters. ContacterID picks which player a
 * mail can be replied to, and GetKey exposes ID so a mailbox can hold mails in a DataSet keyed by
 * long.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MTextContent.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MMail.Domain
{
    /// <summary>
    /// 邮件实体
    /// </summary>
    class Mail:Keyable<long>
    {
        /// <summary>
        /// 正文内容实体
        /// </summary>
        public TextContent TextContent { get; private set; }

        public MailStatus MailState { get; private set; }//mail 状态

        public long Time { get; private set; }//邮件发送时

        public long ID { get; private set; }//邮件Id

        public MailType Type { get; private set; }//邮件类型

        public MailBoxType BoxType { get; private set; }//所属邮箱类型

        public bool IsUnread//是否未读
        {
            // Depends only on MailState, so calling Update(MailStatus) with a read status clears
            // it.
            get { return MailState == MailStatus.UNREAD; }
        }

        public string SenderName { get; private set; }//发件人的名字

        public long SenderID { get; private set; }//发送玩家的ID

        public string ReceiverName { get; private set; }//收件人的名字

        public long ReceiverID { get; private set; }//接受邮件玩家ID

        public MailBoxType SenderType { get; private set; }//发件邮箱类型

        public MailBoxType ReceiverType { get; private set; }//收件邮箱类型

        public bool Locked { get; private set; }//是否加锁

        public bool Gained { get; private set; }//是否已领取奖励

        public Mail(MailDTO dto, TextContent textContent)
        {
            // The constructor shares Update so that no field is set by one path and missed by the
            // other.
            Update(dto, textContent);
        }

        public void Update(MailDTO dto, TextContent textContent)
        {
            ID = dto.mailID;
            Type = (MailType)dto.typeID;
            BoxType = dto.mailBoxTypeID.ToEnum<MailBoxType>();
            Gained = dto.gained;
            Time = dto.time;
            // Status goes through the single-argument overload, the only setter of MailState.
            Update((MailStatus)dto.mailState);
            SenderID = dto.sendPlayerID;
            SenderName = dto.sendName;
            ReceiverID = dto.receivePlayerID;
            ReceiverName = dto.receiveName;
            SenderType = (MailBoxType)dto.senderType;
            ReceiverType = (MailBoxType)dto.receiveType;
            // The TextContent reference is replaced on every refresh, not merged.
            TextContent = textContent;
            Locked = dto.locked;
        }

        public void Update(MailStatus status)
        {
            MailState = status;
        }

        public void LockMail()
        {
            Locked = true;
        }

        public void UnlockMail()
        {
            Locked = false;
        }

        public void SetGained()
        {
            Gained = true;
        }

        public long ContacterID
        {
            get
            {
                // A system sender wins over every mail type, so a system LETTER still gives 0.
                if (SenderType == MailBoxType.SYSTEM)
                    return 0;
                // For a received letter the contact is the sender, e.g. a LETTER from a non-system
                // box with SenderID 1001 gives 1001. For a sent mail the contact is the receiver.
                if (Type == MailType.LETTER)
                    return SenderID;
                if (Type == MailType.SEND)
                    return ReceiverID;
                // Any other type falls through to 0, which CanContact treats as no contact.
                return 0;
            }
        }

        public bool CanContact
        {
            // True only for a positive id. Zero from the branches above, or a non-positive stored
            // id, both mean no contact.
            get { return ContacterID > 0; }
        }

        public long GetKey()
        {
            return ID;
        }
    }
}
