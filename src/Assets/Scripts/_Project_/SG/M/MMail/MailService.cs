/*
 * Keeps a local copy of each mail box, keyed by MailBoxType, and changes it only after the
 * matching server call succeeds. Each public action starts a coroutine job that calls
 * MailRemoteService, waits on the result and, on success, edits the box and fires OnMailBoxChanged
 * so views can refresh. On failure nothing local changes. Opening a mail picks a report, award or
 * plain view from the returned data. Unread counts of the player box feed the function prompt
 * badges, a new-mail remind triggers a refetch of that box, and Start registers these hooks while
 * Stop removes them and drops all boxes.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MTextContent;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.Common.Stream;
using FF.IOC.Injection;
using FF.Worker;
using static Assets.Src.SG.System.ServerService;

namespace Assets.Src.SG.M.MMail
{
    /// <summary>
    /// 邮箱服务: 各邮箱的邮件, 阅读/领取附件/删除/加锁, 分享与军团求援
    /// </summary>
    class MailService : BasicService, FuncPromptProvider
    {
        [Inject(false)]
        private MailRemoteService mMailRS;
        [Inject(false)]
        private MailEventGroup mMailEG;
        [Inject(false)]
        private PlayerEventGroup mPlayerEG;
        [Inject(false)]
        private TextContentService mTextContentService;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private SGViewFacade ViewFacade;

        /// <summary>
        /// One MailBox per MailBoxType, shared by every action here; boxes are created lazily by
        /// GetMailBox and all dropped in Stop.
        /// </summary>
        private DataSet<MailBoxType, MailBox> mMailBoxSet = new DataSet<MailBoxType, MailBox>();

        /// <summary>
        /// Never returns null: the first request for a type creates an empty box and stores it, so
        /// later server results for that type land in the same instance.
        /// </summary>
        public MailBox GetMailBox(MailBoxType type)
        {
            MailBox box = mMailBoxSet.GetData(type);
            if (box.IsNull())
            {
                box = new MailBox(type);
                mMailBoxSet.AddData(box);
            }
            return box;
        }

        #region 邮箱

        /// <summary>
        /// Fire-and-forget refetch of a whole box; the caller cannot wait on it, and a failed
        /// request leaves the box as it was without firing an event.
        /// </summary>
        public void RequestMailBox(MailBoxType type)
        {
            DoRequestMailBox(type).RunAsJob();
        }

        IEnumerator<Yieldable> DoRequestMailBox(MailBoxType type)
        {
            ServerResult result = mMailRS.GetMailList((int)type);
            yield return result;
            if (result.Succeed)
            {
                UpdateMailBox(type, result.Response.GetBody<MailBoxDTO>());
            }
        }

        /// <summary>
        /// Mails already in the box are refreshed through UpdateMail and new ones are built by
        /// CreateMail, both attaching text resolved by TextContentService. The recent-players list
        /// is rebuilt from scratch each time, so a null recentlyList leaves it empty rather than
        /// stale.
        /// </summary>
        void UpdateMailBox(MailBoxType type, MailBoxDTO dto)
        {
            MailBox box = GetMailBox(type);
            box.MailSet.Update(dto.mailList, CreateMail, UpdateMail);
            box.RecentlyList.Clear();
            if (dto.recentlyList.IsNotNull())
            {
                dto.recentlyList.Stream().ForEach(role => box.RecentlyList.Add(new BasicPlayer().Update(role)));
            }
            OnMailBoxChanged(type);
        }

        Mail CreateMail(MailDTO dto)
        {
            return new Mail(dto, mTextContentService.GetMailTextContent(dto));
        }

        void UpdateMail(Mail mail, MailDTO dto)
        {
            mail.Update(dto, mTextContentService.GetMailTextContent(dto));
        }

        void OnMailBoxChanged(MailBoxType type)
        {
            mMailEG.OnMailBoxChanged.Trigger(this, type);
        }

        #endregion

        #region 阅读

        /// <summary>
        /// Reads a mail from the current player's own box.
        /// </summary>
        public void ReadAndOpenMail(MailBoxType type, long mailID)
        {
            ReadAndOpenMail(type, mailID, mPlayerService.Player.PlayerID);
        }

        public void ReadAndOpenMail(Mail mail)
        {
            if (mail.IsNotNull())
            {
                ReadAndOpenMail(mail.BoxType, mail.ID);
            }
        }

        /// <summary>
        /// 读取邮件详细内容并打开, targetID为邮件所属玩家(分享到聊天的战报为分享者)
        /// </summary>
        public void ReadAndOpenMail(MailBoxType type, long mailID, long targetID)
        {
            DoReadAndOpenMail(type, mailID, targetID).RunAsJob();
        }

        /// <summary>
        /// When targetID is the current player and the mail is already in the local box, that
        /// instance is updated in place and the box change event fires. Otherwise, for example for
        /// a report another player shared into chat, a detached Mail is built from the reply and
        /// only shown, never added to any box.
        /// </summary>
        IEnumerator<Yieldable> DoReadAndOpenMail(MailBoxType type, long mailID, long targetID)
        {
            ServerResult result = mMailRS.ReadMail(targetID, (int)type, mailID);
            yield return result;
            if (result.Succeed)
            {
                MailDTO dto = result.Response.GetBody<MailDTO>();
                Mail mail = null;
                if (mPlayerService.Player.CheckMySelf(targetID))
                {
                    mail = GetMailBox(type).GetMail(mailID);
                }
                if (mail.IsNotNull())
                {
                    UpdateMail(mail, dto);
                    OnMailBoxChanged(type);
                }
                else
                {
                    mail = CreateMail(dto);
                }
                OpenMail(mail, dto, targetID);
            }
        }

        /// <summary>
        /// 打开服务器直接返回的邮件(如查探结果)
        /// </summary>
        public void OpenMail(MailDTO dto)
        {
            // For mails the server returns directly: nothing is looked up or stored, and the
            // current player is passed as the related player.
            OpenMail(CreateMail(dto), dto, mPlayerService.Player.PlayerID);
        }

        /// <summary>
        /// Report content wins: if the mail's content resolves to a BasicReport, the report view
        /// opens and nothing else does. Otherwise the award view is used when the mail type is
        /// AWARD or the appendix has a non-blank award list, and an AWARD mail with no appendix
        /// gets an empty award list. All other mails open the common view.
        /// </summary>
        void OpenMail(Mail mail, MailDTO dto, long relatePlayerID)
        {
            string content = mTextContentService.GetMailContent(dto);
            if (dto.content.IsNotNull())
            {
                BasicReport report = mTextContentService.GetTextData(dto.content.attributeList,
                    dto.content.contentType.ToEnum<TextContentType>()) as BasicReport;
                if (report.IsNotNull())
                {
                    ViewFacade.OpenReportMail(report, relatePlayerID, mail.BoxType, mail.ID);
                    return;
                }
            }
            bool hasAppendix = dto.appendix.IsNotNull() && dto.appendix.awardList.IsNotBlank();
            if (mail.Type == MailType.AWARD || hasAppendix)
            {
                ViewFacade.OpenAwardMail(mail, content, hasAppendix ? mItemService.CreateAwardList(dto.appendix) : new List<Award>());
            }
            else
            {
                ViewFacade.OpenCommonMail(mail, content);
            }
        }

        public void ReadAll(MailBoxType type, string mailIDs)
        {
            DoReadAll(type, mailIDs).RunAsJob();
        }

        /// <summary>
        /// The second yield waits on the refetch job, so this job finishes only after the box is
        /// reloaded from the server instead of being patched locally.
        /// </summary>
        IEnumerator<Yieldable> DoReadAll(MailBoxType type, string mailIDs)
        {
            ServerResult result = mMailRS.ReadAllMail(mailIDs);
            yield return result;
            if (result.Succeed)
            {
                yield return DoRequestMailBox(type).RunAsJob();
            }
        }

        #endregion

        #region 附件

        public void GainAppendix(MailBoxType type, string mailIDs)
        {
            DoGainAppendix(type, mailIDs).RunAsJob();
        }

        /// <summary>
        /// Only mails present in the local box are marked gained; IDs not found there are skipped.
        /// The gain event carries the whole ID string, and the box change event comes last so lists
        /// redraw with the gained state.
        /// </summary>
        IEnumerator<Yieldable> DoGainAppendix(MailBoxType type, string mailIDs)
        {
            ServerResult result = mMailRS.GainAllAppendix(mailIDs);
            yield return result;
            if (result.Succeed)
            {
                MailBox box = GetMailBox(type);
                ToMailIDs(mailIDs).ForEach(id =>
                {
                    Mail mail = box.GetMail(id);
                    if (mail.IsNotNull())
                    {
                        mail.SetGained();
                    }
                });
                ViewFacade.OpenPrompt("COMMON_GAIN_REWARD_SUCCESS_PROMPT".GetLan());
                mMailEG.OnMailGainAppendixSucc.Trigger(this, mailIDs);
                OnMailBoxChanged(type);
            }
        }

        #endregion

        #region 删除

        public void DeleteMail(MailBoxType type, long mailID)
        {
            DoDeleteMail(type, mailID).RunAsJob();
        }

        /// <summary>
        /// The mail is removed locally only after the server confirms the delete.
        /// </summary>
        IEnumerator<Yieldable> DoDeleteMail(MailBoxType type, long mailID)
        {
            ServerResult result = mMailRS.DeleteSingleMail((int)type, mailID);
            yield return result;
            if (result.Succeed)
            {
                GetMailBox(type).MailSet.RemoveData(mailID);
                OnMailBoxChanged(type);
            }
        }

        public void DeleteAllMail(MailBoxType type, string mailIDs)
        {
            DoDeleteAllMail(type, mailIDs).RunAsJob();
        }

        IEnumerator<Yieldable> DoDeleteAllMail(MailBoxType type, string mailIDs)
        {
            ServerResult result = mMailRS.DeleteMail((int)type, mailIDs);
            yield return result;
            if (result.Succeed)
            {
                MailBox box = GetMailBox(type);
                ToMailIDs(mailIDs).ForEach(id => box.MailSet.RemoveData(id));
                OnMailBoxChanged(type);
            }
        }

        /// <summary>
        /// Splits a comma separated ID string and drops blank pieces, so "12,,34," yields 12 and
        /// 34; a non-numeric piece makes long.Parse throw.
        /// </summary>
        Stream<long> ToMailIDs(string mailIDs)
        {
            return mailIDs.SplitByChar(',').Stream().Filter(CommonExtensions.IsStrNotBlank).Map(id => long.Parse(id));
        }

        #endregion

        #region 加锁

        public void LockMail(MailBoxType type, long mailID)
        {
            DoLockMail(type, mailID, true).RunAsJob();
        }

        public void UnlockMail(MailBoxType type, long mailID)
        {
            DoLockMail(type, mailID, false).RunAsJob();
        }

        /// <summary>
        /// One coroutine serves both lock and unlock, with locked choosing the server call and the
        /// local change. The box change event fires even when the mail is not in the local box.
        /// </summary>
        IEnumerator<Yieldable> DoLockMail(MailBoxType type, long mailID, bool locked)
        {
            ServerResult result = locked ? mMailRS.LockMail(mailID) : mMailRS.UnlockMail(mailID);
            yield return result;
            if (result.Succeed)
            {
                Mail mail = GetMailBox(type).GetMail(mailID);
                if (mail.IsNotNull())
                {
                    if (locked)
                    {
                        mail.LockMail();
                    }
                    else
                    {
                        mail.UnlockMail();
                    }
                }
                OnMailBoxChanged(type);
            }
        }

        #endregion

        #region 分享

        public void ShareMail(MailBoxType type, long mailID, ChatChannelType channelType)
        {
            DoShareMail(type, mailID, channelType).RunAsJob();
        }

        /// <summary>
        /// Only sends the request and waits on it; the result is not inspected and no local mail
        /// state changes.
        /// </summary>
        IEnumerator<Yieldable> DoShareMail(MailBoxType type, long mailID, ChatChannelType channelType)
        {
            ServerResult result = mMailRS.ShareMail((int)type, mailID, (int)channelType);
            yield return result;
        }

        public void SendLegionInvite(MailBoxType type, long mailID)
        {
            DoSendLegionInvite(type, mailID).RunAsJob();
        }

        /// <summary>
        /// Like sharing, the request is only sent and awaited, and the box is left untouched.
        /// </summary>
        IEnumerator<Yieldable> DoSendLegionInvite(MailBoxType type, long mailID)
        {
            ServerResult result = mMailRS.SendLegionInvite((int)type, mailID);
            yield return result;
        }

        #endregion

        /// <summary>
        /// MAIL sums the three per-type counts: for example 2 unread letters, 1 unread report and 0
        /// unread awards give 3 for MAIL and 2 for MAIL_LETTER. Any other prompt type yields 0.
        /// </summary>
        public int GetFuncPromptValue(FuncPromptType type)
        {
            switch (type)
            {
                case FuncPromptType.MAIL:
                    return GetUnreadNum(MailType.LETTER) + GetUnreadNum(MailType.REPORT) + GetUnreadNum(MailType.AWARD);
                case FuncPromptType.MAIL_LETTER:
                    return GetUnreadNum(MailType.LETTER);
                case FuncPromptType.MAIL_REPORT:
                    return GetUnreadNum(MailType.REPORT);
                case FuncPromptType.MAIL_AWARD:
                    return GetUnreadNum(MailType.AWARD);
            }
            return 0;
        }

        /// <summary>
        /// Counts only the PLAYER box, so the badges reflect the last fetch of that box.
        /// </summary>
        int GetUnreadNum(MailType type)
        {
            return GetMailBox(MailBoxType.PLAYER).UnreadStream.Filter(mail => mail.Type == type).Count();
        }

        /// <summary>
        /// Refetches the player box so unread counts and open lists pick up the new mail.
        /// </summary>
        void OnNewMailRemind()
        {
            RequestMailBox(MailBoxType.PLAYER);
        }

        protected override IEnumerator<Yieldable> Start()
        {
            // Registers for exactly the four prompt types that GetFuncPromptValue answers.
            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.MAIL, FuncPromptType.MAIL_LETTER,
                FuncPromptType.MAIL_REPORT, FuncPromptType.MAIL_AWARD);
            // The filter passes only MAIL reminds, so other new-remind events do not trigger a
            // refetch.
            mPlayerEG.onNewRemind.AddHandler(OnNewMailRemind).Filter((source, type) => type == FuncPromptType.MAIL);
            yield break;
        }

        /// <summary>
        /// Unsubscribes from new-mail reminds and drops all boxes; after Stop, GetMailBox hands out
        /// fresh empty boxes.
        /// </summary>
        protected override void Stop()
        {
            mPlayerEG.onNewRemind.RemoveHandler(OnNewMailRemind);
            mMailBoxSet.Clear();
        }
    }
}
