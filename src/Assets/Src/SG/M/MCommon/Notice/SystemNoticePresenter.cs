/*
 * Feeds notice-channel chats to the system-notice banner one at a time while the view is active.
 * The job takes the earliest qualifying chat and records its time as the last prompted time, so it
 * is not picked again. It then publishes the text, raises ShowTween and ShowBg, and waits for the
 * panel to clear ShowTween at the end of the scroll.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MChat;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using FF.Common.Stream;
using FF.Common;

namespace Assets.Src.SG.M.MCommon.Notice
{
    class SystemNoticePresenter : Presenter
    {
        [Inject]
        private SystemNoticeViewData vd;

        [Inject]
        private ChatService mChatService;

        private Job job;

        private IEnumerator<Yieldable> ShowNotice() {
            while (true) {
                // ChatList is rebuilt on every read, so this check and the next line each query
                // the channel again.
                if (ChatList.IsNotBlank()) {
                    var chatInfo = ChatList.Stream().GetFirst().Value;
                    mChatService.LastPromptNoticeTime = chatInfo.Time;
                    vd.Content.Value = chatInfo.TextContent.Content;
                    vd.ShowTween.Value = true;
                    vd.ShowBg.Value = true;
                    yield return Jobs.Wait(() => !vd.ShowTween.Value);
                    // The background stays on between back-to-back notices and is hidden only when
                    // nothing is left to show.
                    if (ChatList.IsBlank() && !vd.Disposed) {
                        vd.ShowBg.Value = false;
                    }
                } else {
                    // With no qualifying chat the job polls once a second.
                    yield return Jobs.WaitSecond(1);
                }
            }
        }

        private IList<ChatInfo> ChatList {
            get {
                var channel = mChatService.GetChannel(ChatChannelType.NOTICE);
                return channel.ChatList.Stream().Concat(channel.NewList.Stream())
                    .Filter((chat) => {
                        // A chat qualifies only if it is newer than the last prompted one and
                        // younger than the configured limit; with a limit of 300, a chat from 400
                        // seconds ago is dropped.
                        return chat.Time > mChatService.LastPromptNoticeTime && GameClock.GameTime - chat.Time < Local.Ins["CHAT_VIEW_NOTICE_CHAT_REMAIN_TIME"];
                    }).Sort(ChatUtil.SortChat)
                    .ToList();
            }
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            job = ShowNotice().RunAsJob();
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            if (job.IsNotNull()) {
                job.Cancel();
                job = null;
            }
        }
    }
}
