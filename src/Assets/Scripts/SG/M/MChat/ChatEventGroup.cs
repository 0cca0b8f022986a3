/*
 * Declares chat events for channel changes, shield list updates, show-all-chat requests and
 * speaking to a player identified by a string.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.Server.Enum;
using FF.Event;

namespace Assets.Src.SG.M.MChat
{
    class ChatEventGroup : EventGroup
    {
        public readonly Event<ChatService, ChatChannelType> OnChannelChanged;
        public readonly Event<ChatService> OnShieldListChanged;
        public readonly Event<ChatService, ChatChannelType> OnShowAllChatInfo;
        public readonly Event<string> OnSpeakToPlayer;


        /// <summary>
        /// InitEvent assigns through out because readonly fields can only be set in the
        /// constructor.
        /// </summary>
        public ChatEventGroup()
        {
            InitEvent(out this.OnChannelChanged);
            InitEvent(out this.OnShieldListChanged);
            InitEvent(out this.OnShowAllChatInfo);
            InitEvent(out this.OnSpeakToPlayer);
        }
    }
}
