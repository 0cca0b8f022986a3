/*
 * Keeps the client's chat state: one ChatChannel per channel model, refreshed by a background job
 * that polls every open channel and then waits REQUEST_GAP seconds, along with speaking, the
 * shield list and main-screen prompts. Start must run first because it fills the channel set that
 * IsChannelOpen and GetChannel read, and Stop cancels polling and empties the state. Each server
 * call runs as its own job and changes state only when the result succeeded, and changes are
 * announced through ChatEventGroup events. Chats from shielded speakers are dropped.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MTextContent;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.Common.Stream;
using FF.IOC.Injection;
using FF.Worker;
using static Assets.Src.SG.System.ServerService;

namespace Assets.Src.SG.M.MChat
{
    /// <summary>
    /// 聊天服务: 各频道聊天的定时拉取, 发言, 屏蔽列表, 主界面聊天提示
    /// </summary>
    internal class ChatService : BasicService, FuncPromptProvider
    {
        /// <summary>
        /// 拉取频道新聊天的间隔(秒)
        /// </summary>
        private const float REQUEST_GAP = 5f;

        [Inject(false)]
        private ChatRemoteService mChatRS;
        [Inject(false)]
        private ChatEventGroup mChatEG;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private TextContentService mTextContentService;
        [Inject(false)]
        private LegionService mLegionService;

        /// <summary>
        /// Keyed by channel type. Only types that had a CHANNEL item model at Start get an entry,
        /// and a type without one counts as closed.
        /// </summary>
        private DataSet<ChatChannelType, ChatChannel> mChannelSet = new DataSet<ChatChannelType, ChatChannel>();

        /// <summary>
        /// Speakers whose chats are filtered out of incoming channel data. DoGetShieldInfo replaces
        /// the whole list, and the add and remove paths edit it.
        /// </summary>
        private List<ChatSpeaker> mShieldList = new List<ChatSpeaker>();

        private Job mRequestJob;

        /// <summary>
        /// 主界面最后提示的系统公告时间
        /// </summary>
        public long LastPromptNoticeTime { get; set; }

        /// <summary>
        /// 主界面最后提示的聊天时间
        /// </summary>
        public long LastPromptChatTime { get; set; }

        public IList<ChatSpeaker> ShieldList { get { return mShieldList; } }

        public int MaxShieldNum { get; private set; }

        public ChatChannel GetChannel(ChatChannelType type)
        {
            return mChannelSet.GetData(type);
        }

        /// <summary>
        /// 频道是否开启(军团频道需有军团)
        /// </summary>
        public bool IsChannelOpen(ChatChannelType type)
        {
            if (!mChannelSet.HasData(type))
            {
                return false;
            }
            // The legion channel also needs membership, so while HasLegion is false, polling and
            // the prompt counts skip it.
            if (type == ChatChannelType.LEGION)
            {
                return mLegionService.HasLegion;
            }
            return true;
        }

        #region 拉取

        private IEnumerator<Yieldable> RequestChannels()
        {
            while (true)
            {
                // Goes through each value from GetValues and requests only the open channels, one
                // at a time. The next request starts only after the previous job has finished.
                foreach (var type in CommonExtensions.GetValues<ChatChannelType>())
                {
                    if (IsChannelOpen(type))
                    {
                        yield return DoRequestChannel(type).RunAsJob();
                    }
                }
                // The gap is counted from the end of the last request, so a full cycle lasts five
                // seconds plus the time all the requests took.
                yield return Jobs.WaitSecond(REQUEST_GAP);
            }
        }

        private IEnumerator<Yieldable> DoRequestChannel(ChatChannelType type)
        {
            ServerResult result = mChatRS.GetChannel((int)type, GetChannel(type).Time);
            yield return result;
            // A failed request changes nothing, and the channel is asked again on the next cycle.
            if (result.Succeed)
            {
                UpdateChannel(type, result.Response.GetBody<ChannelDTO>(), true);
            }
        }

        private void UpdateChannel(ChatChannelType type, ChannelDTO dto, bool addToNew)
        {
            ChatChannel channel = GetChannel(type);
            IList<ChatInfo> chatList = new List<ChatInfo>();
            // A null chatList still passes an empty list and the response time to the channel, and
            // the event still fires.
            if (dto.chatList.IsNotNull())
            {
                // Drops chats from shielded speakers. Then, unless NoNeedToCheckSame holds for
                // this type, it drops chats already in the channel's ChatList or NewList, so
                // overlapping responses do not add duplicates. Each remaining chat gets its text
                // from TextContentService.
                dto.chatList.Stream()
                    .Filter(chat => !IsShield(chat.speakerID))
                    .Filter(chat => ChatUtil.NoNeedToCheckSame(type)
                        || (!ChatUtil.ContainSameChat(channel.ChatList, chat) && !ChatUtil.ContainSameChat(channel.NewList, chat)))
                    .ForEach(chat => chatList.Add(new ChatInfo(chat, type, mTextContentService.GetChatTextContent(chat, type))));
            }
            // addToNew is true for polled data and false after the player's own speech. It is
            // passed to channel.Update and also picks the event: OnChannelChanged for polling,
            // OnShowAllChatInfo after speaking.
            channel.Update(chatList, dto.time, addToNew);
            if (addToNew)
            {
                mChatEG.OnChannelChanged.Trigger(this, type);
            }
            else
            {
                mChatEG.OnShowAllChatInfo.Trigger(this, type);
            }
        }

        #endregion

        #region 发言

        /// <summary>
        /// 是否处于发言CD中
        /// </summary>
        public bool CheckSpeakInCD(ChatChannelType type)
        {
            ChatChannel channel = GetChannel(type);
            // Example: with LastSpeakTime 100 and CD 10, a GameTime of 105 gives 5 < 10, so the
            // channel is still in CD. At GameTime 110 the difference equals CD and speaking is
            // allowed.
            return GameClock.GameTime - channel.LastSpeakTime < channel.Model.CD;
        }

        public void Speak(ChatChannelType type, string content)
        {
            // The job is started but not returned, so callers learn the outcome only through chat
            // events.
            DoSpeak(type, content).RunAsJob();
        }

        private IEnumerator<Yieldable> DoSpeak(ChatChannelType type, string content)
        {
            ChatChannel channel = GetChannel(type);
            ServerResult result = mChatRS.Speak((int)type, content, channel.Time);
            yield return result;
            if (result.Succeed)
            {
                OnSpoken(type, result.Response.GetBody<ChannelDTO>());
            }
        }

        /// <summary>
        /// 私聊
        /// </summary>
        public void SpeakToOther(string playerName, string content)
        {
            DoSpeakToOther(playerName, content).RunAsJob();
        }

        private IEnumerator<Yieldable> DoSpeakToOther(string playerName, string content)
        {
            ChatChannel channel = GetChannel(ChatChannelType.PERSON);
            ServerResult result = mChatRS.SpeakToOther(playerName, content, channel.Time);
            yield return result;
            if (result.Succeed)
            {
                OnSpoken(ChatChannelType.PERSON, result.Response.GetBody<ChannelDTO>());
            }
        }

        /// <summary>
        /// 自己发言后, 频道聊天全部显示出来
        /// </summary>
        private void OnSpoken(ChatChannelType type, ChannelDTO dto)
        {
            // This runs only on success, so the CD starts when the server confirms the speech.
            GetChannel(type).LastSpeakTime = GameClock.GameTime;
            if (dto.IsNotNull())
            {
                UpdateChannel(type, dto, false);
            }
        }

        #endregion

        #region 屏蔽

        private bool IsShield(long playerID)
        {
            return mShieldList.Stream().MatchAny(speaker => speaker.ID == playerID);
        }

        public void GetShieldInfo()
        {
            DoGetShieldInfo().RunAsJob();
        }

        private IEnumerator<Yieldable> DoGetShieldInfo()
        {
            ServerResult result = mChatRS.GetShieldList();
            yield return result;
            if (result.Succeed)
            {
                ShieldListDTO dto = result.Response.GetBody<ShieldListDTO>();
                // The list is cleared only after a successful response, so a failed request keeps
                // the old list. A null shields field leaves the list empty.
                mShieldList.Clear();
                if (dto.shields.IsNotNull())
                {
                    dto.shields.Stream().ForEach(role =>
                    {
                        ChatSpeaker speaker = new ChatSpeaker();
                        speaker.Update(role);
                        mShieldList.Add(speaker);
                    });
                }
                // MaxShieldNum is set only here, so it stays 0 until this request first succeeds.
                MaxShieldNum = dto.maxNum;
                mChatEG.OnShieldListChanged.Trigger(this);
            }
        }

        public void AddShield(long playerID, string playerName)
        {
            DoAddShield(playerID, playerName).RunAsJob();
        }

        private IEnumerator<Yieldable> DoAddShield(long playerID, string playerName)
        {
            ServerResult result = mChatRS.AddShield(playerID);
            yield return result;
            if (result.Succeed)
            {
                // The duplicate check keeps one entry per ID if the same player is added twice,
                // and the changed event fires either way.
                if (!IsShield(playerID))
                {
                    ChatSpeaker speaker = new ChatSpeaker();
                    speaker.Update(playerName, playerID);
                    mShieldList.Add(speaker);
                }
                mChatEG.OnShieldListChanged.Trigger(this);
            }
        }

        public void RemoveShield(long playerID, string playerName)
        {
            DoRemoveShield(playerID).RunAsJob();
        }

        private IEnumerator<Yieldable> DoRemoveShield(long playerID)
        {
            ServerResult result = mChatRS.RemoveShield(playerID);
            yield return result;
            if (result.Succeed)
            {
                mShieldList.RemoveAll(speaker => speaker.ID == playerID);
                mChatEG.OnShieldListChanged.Trigger(this);
            }
        }

        #endregion

        #region 主界面提示

        private static readonly ChatChannelType[] PROMPT_CHANNEL_TYPES =
        {
            ChatChannelType.WORLD, ChatChannelType.LEGION, ChatChannelType.PERSON
        };

        /// <summary>
        /// 下一条要在主界面提示的聊天(上次提示之后最早的一条), 没有时为null
        /// </summary>
        public ChatInfo GetNextPromptChat()
        {
            // Example: with LastPromptChatTime at 100 and chats at 90, 110 and 120, only 110 and
            // 120 remain, and the one that SortChat puts first is returned.
            var next = PROMPT_CHANNEL_TYPES.Stream()
                .Filter(IsChannelOpen)
                .FlatMap(type => GetChannel(type).ChatList.Stream().Concat(GetChannel(type).NewList.Stream()))
                .Filter(chat => chat.Time > LastPromptChatTime)
                .Sort(ChatUtil.SortChat)
                .GetFirst();
            if (next.HasValue)
            {
                // Moving the mark forward means each call returns a chat not returned before. A
                // chat with the same Time as the last one returned is skipped, because the filter
                // is strictly greater.
                LastPromptChatTime = next.Value.Time;
                return next.Value;
            }
            return null;
        }

        /// <summary>
        /// 未读(未显示到聊天界面)的聊天条数
        /// </summary>
        public int PromptUnreadNum
        {
            get
            {
                int num = 0;
                foreach (var type in PROMPT_CHANNEL_TYPES)
                {
                    if (IsChannelOpen(type))
                    {
                        // Closed channels add nothing, so a player without a legion never counts
                        // legion chats as unread.
                        num += GetChannel(type).NewNum;
                    }
                }
                return num;
            }
        }

        public int GetFuncPromptValue(FuncPromptType type)
        {
            switch (type)
            {
                case FuncPromptType.CHAT:
                    return PromptUnreadNum;
                case FuncPromptType.CHAT_WORLD:
                    return GetNewNum(ChatChannelType.WORLD);
                case FuncPromptType.CHAT_LEGION:
                    return GetNewNum(ChatChannelType.LEGION);
                case FuncPromptType.CHAT_PERSON:
                    return GetNewNum(ChatChannelType.PERSON);
            }
            // Any other prompt type gets 0. Start registers this provider only for the four chat
            // types.
            return 0;
        }

        private int GetNewNum(ChatChannelType type)
        {
            return IsChannelOpen(type) ? GetChannel(type).NewNum : 0;
        }

        #endregion

        protected override IEnumerator<Yieldable> Start()
        {
            // Channels must exist before polling starts, because IsChannelOpen returns false for
            // types not in the set.
            mItemService.GetItemModels<ChatChannelModel>(SGItemType.CHANNEL).Stream()
                .ForEach(model => mChannelSet.AddData(new ChatChannel(model)));
            // Setting both marks to the current time means chats older than this point are never
            // prompted.
            LastPromptChatTime = GameClock.GameTime;
            LastPromptNoticeTime = GameClock.GameTime;
            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.CHAT, FuncPromptType.CHAT_WORLD,
                FuncPromptType.CHAT_LEGION, FuncPromptType.CHAT_PERSON);
            mRequestJob = RequestChannels().RunAsJob();
            yield break;
        }

        protected override void Stop()
        {
            if (mRequestJob.IsNotNull())
            {
                // Cancelling stops the polling loop, and the null check lets Stop run even when no
                // job was started.
                mRequestJob.Cancel();
                mRequestJob = null;
            }
            mChannelSet.Clear();
            mShieldList.Clear();
        }
    }
}
