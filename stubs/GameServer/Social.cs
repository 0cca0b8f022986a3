// Stand-in for the game's server: mail, chat, shields, other players' info, game settings, gift cards and friends'
// gifts of the server's players, kept in memory while it runs like the players themselves. A mail goes to players by
// name; a system award mail carries an appendix the player gains once (a new role's welcome and a legion's join award
// send one); a chat to the world channel, the player's legion's or privately to a player by name; a player shields others from its chat; the settings a
// player turns on and off come back with its game; a gift card key (GIFT_CARD_KEY) works once for each player; a player
// presents a gift to each friend once, which lands in that friend's gift list until it gains it (at most FRIEND_GAIN_GIFT_MAX).
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;

namespace GameServer
{
    public partial class Answers
    {
        // A gift card key the server has not issued (it issues GIFT_CARD_KEY), or one the player has used already.
        public const int NO_SUCH_GIFT_CARD = 41;
        public const int GIFT_CARD_USED = 42;
        public const string GIFT_CARD_KEY = "SG2026GIFT";
        // Player id -> the gift card keys it has used.
        private readonly Dictionary<long, List<string>> mUsedGiftCards = new Dictionary<long, List<string>>();

        // Mail, chat, shield, player info, game setting and gift card requests; false for any other.
        private bool AnswerSocial(Session session, Request request, List<object> args, ref int code, out object body)
        {
            PlayerRecord p = session.Player;
            body = null;
            switch (request.Protocol)
            {
                case MailRemoteService.P_GetMailList:
                    body = MailBox(p, Convert.ToInt32(args[0]));
                    return true;
                case MailRemoteService.P_SendMail:
                    body = SendMail(p, (string)args[0], (string)args[1], (string)args[2], ref code);
                    return true;
                case MailRemoteService.P_ReadMail:
                    body = ReadMail(p, Convert.ToInt64(args[0]), Convert.ToInt64(args[2]), ref code);
                    return true;
                case MailRemoteService.P_ReadAllMail:
                    body = ChangeMails(p, (string)args[0], mail => mail.mailState = MAIL_READ);
                    return true;
                case MailRemoteService.P_GainAllAppendix:
                    body = ChangeMails(p, (string)args[0], mail => GainAppendix(session, mail));
                    return true;
                case MailRemoteService.P_LockMail:
                case MailRemoteService.P_UnlockMail:
                    body = ChangeMails(p, Convert.ToString(args[0]), mail => mail.locked = request.Protocol == MailRemoteService.P_LockMail);
                    return true;
                case MailRemoteService.P_DeleteMail:
                case MailRemoteService.P_DeleteSingleMail:
                    body = DeleteMails(p, Convert.ToString(args[1]));
                    return true;
                case ChatRemoteService.P_Speak:
                    body = Speak(p, Convert.ToInt32(args[0]), (string)args[1], Convert.ToInt64(args[2]), ref code);
                    return true;
                case ChatRemoteService.P_SpeakToOther:
                    body = SpeakToOther(p, (string)args[0], (string)args[1], Convert.ToInt64(args[2]), ref code);
                    return true;
                case ChatRemoteService.P_GetChannel:
                    body = Channel(p, Convert.ToInt32(args[0]), Convert.ToInt64(args[1]));
                    return true;
                case ChatRemoteService.P_GetShieldList:
                    body = ShieldList(p);
                    return true;
                case ChatRemoteService.P_AddShield:
                    body = ChangeShield(p, Convert.ToInt64(args[0]), true, ref code);
                    return true;
                case ChatRemoteService.P_RemoveShield:
                    body = ChangeShield(p, Convert.ToInt64(args[0]), false, ref code);
                    return true;
                case LeaderRemoteService.P_GetPlayerInfo:
                    body = PlayerInfo(Convert.ToInt64(args[0]), ref code);
                    return true;
                case LeaderRemoteService.P_ChangeGameSetup:
                    body = ChangeGameSetup(p, Convert.ToInt32(args[0]), Convert.ToBoolean(args[1]));
                    return true;
                case PlayerRemoteService.P_UseGifCard:
                    List<string> used = ListOf(mUsedGiftCards, p.PlayerID);
                    lock (used)
                    {
                        code = (string)args[0] != GIFT_CARD_KEY ? NO_SUCH_GIFT_CARD : used.Contains(GIFT_CARD_KEY) ? GIFT_CARD_USED : 0;
                        if (code == 0)
                        {
                            used.Add(GIFT_CARD_KEY);
                        }
                    }
                    return true;
                case PlayerRemoteService.P_GetRemindInfo:
                    body = Remind(p);
                    return true;
                case FriendRemoteService.P_Present:
                    Present(p, Convert.ToInt64(args[0]), ref code);
                    return true;
                case FriendRemoteService.P_PresentAllGift:
                    body = PresentAll(p);
                    return true;
                case FriendRemoteService.P_GainGift:
                    GainGifts(p, Convert.ToInt64(args[0]), ref code);
                    return true;
                case FriendRemoteService.P_GainAllGift:
                    body = GainGifts(p, 0, ref code);
                    return true;
            }
            return false;
        }

        // Mail, chat and shields between the server's players, kept in memory. A mail sent to players by name is a
        // LETTER in each receiver's player box (unread) and a SEND copy in the sender's (read); reading, gaining the
        // appendix, locking and deleting change the asking player's own mails.
        private const int MAIL_READ = 1; // MailStatus: UNREAD is 0
        private readonly Dictionary<long, List<MailDTO>> mMails = new Dictionary<long, List<MailDTO>>();
        // Player id -> the players it has written to, the latest first (the box's recently list).
        private readonly Dictionary<long, List<long>> mMailedTo = new Dictionary<long, List<long>>();
        private long mLastMailID;

        private List<MailDTO> Mails(long playerID)
        {
            return ListOf(mMails, playerID);
        }

        public PlayerRecord FindPlayerByName(string name)
        {
            lock (mPlayers)
            {
                foreach (PlayerRecord p in mPlayers.Values)
                {
                    if (p.Created && p.Name == name)
                    {
                        return p;
                    }
                }
                return null;
            }
        }

        private MailBoxDTO MailBox(PlayerRecord p, int boxType)
        {
            MailBoxDTO dto = Blank.Of<MailBoxDTO>();
            lock (mMails)
            {
                foreach (MailDTO mail in Mails(p.PlayerID))
                {
                    if (mail.mailBoxTypeID == boxType)
                    {
                        dto.mailList.Add(mail);
                    }
                }
                List<long> ids;
                if (mMailedTo.TryGetValue(p.PlayerID, out ids))
                {
                    foreach (long id in ids)
                    {
                        PlayerRecord to = FindPlayer(id);
                        if (to != null)
                        {
                            dto.recentlyList.Add(RoleDTO(to));
                        }
                    }
                }
            }
            return dto;
        }

        // receivers: player names separated by ','; every one must name another player.
        private object SendMail(PlayerRecord p, string receivers, string title, string content, ref int code)
        {
            List<PlayerRecord> to = new List<PlayerRecord>();
            foreach (string name in (receivers ?? string.Empty).Split(','))
            {
                PlayerRecord r = FindPlayerByName(name.Trim());
                if (r == null || r.PlayerID == p.PlayerID)
                {
                    code = NO_SUCH_PLAYER;
                    return null;
                }
                to.Add(r);
            }
            lock (mMails)
            {
                List<long> mailed = ListOf(mMailedTo, p.PlayerID);
                foreach (PlayerRecord r in to)
                {
                    Mails(r.PlayerID).Add(Letter(p, r, title, content, MailType.LETTER, (int)MailStatus.UNREAD));
                    Mails(p.PlayerID).Add(Letter(p, r, title, content, MailType.SEND, MAIL_READ));
                    mailed.Remove(r.PlayerID);
                    mailed.Insert(0, r.PlayerID);
                }
            }
            return null;
        }

        private MailDTO Letter(PlayerRecord from, PlayerRecord to, string title, string content, MailType type, int state)
        {
            MailDTO mail = Blank.Of<MailDTO>();
            mail.mailID = ++mLastMailID;
            mail.time = DateTime.Now.GetTime();
            mail.mailState = state;
            mail.typeID = (int)type;
            mail.mailBoxTypeID = (int)MailBoxType.PLAYER;
            mail.senderType = (int)MailBoxType.PLAYER;
            mail.receiveType = (int)MailBoxType.PLAYER;
            mail.sendName = from.Name;
            mail.sendPlayerID = from.PlayerID;
            mail.receiveName = to.Name;
            mail.receivePlayerID = to.PlayerID;
            mail.title.title = title ?? string.Empty;
            mail.title.contentType = (int)TextContentType.NORMAL;
            mail.content.content = content ?? string.Empty;
            mail.content.contentType = (int)TextContentType.NORMAL;
            return mail;
        }

        // A mail of the target player's (the asking one's own is marked read).
        private MailDTO ReadMail(PlayerRecord p, long targetID, long mailID, ref int code)
        {
            lock (mMails)
            {
                MailDTO mail = Mails(targetID).Find(m => m.mailID == mailID);
                if (mail == null)
                {
                    code = BAD_REQUEST;
                    return null;
                }
                if (targetID == p.PlayerID)
                {
                    mail.mailState = MAIL_READ;
                }
                return mail;
            }
        }

        private object ChangeMails(PlayerRecord p, string mailIDs, Action<MailDTO> change)
        {
            List<long> ids = MailIDs(mailIDs);
            lock (mMails)
            {
                Mails(p.PlayerID).FindAll(m => ids.Contains(m.mailID)).ForEach(change);
            }
            return null;
        }

        private object DeleteMails(PlayerRecord p, string mailIDs)
        {
            List<long> ids = MailIDs(mailIDs);
            lock (mMails)
            {
                Mails(p.PlayerID).RemoveAll(m => ids.Contains(m.mailID));
            }
            return null;
        }

        private static List<long> MailIDs(string mailIDs)
        {
            List<long> ids = new List<long>();
            foreach (string id in (mailIDs ?? string.Empty).Split(','))
            {
                long n;
                if (long.TryParse(id.Trim(), out n))
                {
                    ids.Add(n);
                }
            }
            return ids;
        }

        // Chat: the world (and any other shared) channel's chats, and each player's private chats (those it spoke and
        // those spoken to it). A channel is answered with the chats after the time the client names, and the time of
        // its latest chat; chat times are the server's and strictly increase.
        private readonly Dictionary<long, List<ChatDTO>> mChannels = new Dictionary<long, List<ChatDTO>>();
        private readonly Dictionary<long, List<ChatDTO>> mPrivateChats = new Dictionary<long, List<ChatDTO>>();
        private long mLastChatTime;

        private List<ChatDTO> Chats(PlayerRecord p, int channel)
        {
            bool person = channel == (int)ChatChannelType.PERSON;
            long key = person ? p.PlayerID : channel;
            if (channel == (int)ChatChannelType.LEGION)
            {
                LegionRecord legion;
                lock (mLegions)
                {
                    legion = LegionOf(p);
                }
                key = legion == null ? 0 : -legion.ID; // a legion's channel: its members'
            }
            Dictionary<long, List<ChatDTO>> kept = person ? mPrivateChats : mChannels;
            List<ChatDTO> chats;
            if (!kept.TryGetValue(key, out chats))
            {
                chats = new List<ChatDTO>();
                kept[key] = chats;
            }
            return chats;
        }

        private ChannelDTO Channel(PlayerRecord p, int channel, long after)
        {
            ChannelDTO dto = Blank.Of<ChannelDTO>();
            dto.time = after;
            lock (mChannels)
            {
                foreach (ChatDTO chat in Chats(p, channel))
                {
                    if (chat.time > after)
                    {
                        dto.chatList.Add(chat);
                        dto.time = Math.Max(dto.time, chat.time);
                    }
                }
            }
            return dto;
        }

        private ChatDTO Chat(PlayerRecord speaker, string content)
        {
            ChatDTO chat = Blank.Of<ChatDTO>();
            chat.speakerID = speaker.PlayerID;
            chat.speakerName = speaker.Name;
            chat.contentType = (int)TextContentType.NORMAL;
            chat.content = content ?? string.Empty;
            mLastChatTime = Math.Max(mLastChatTime + 1, DateTime.Now.GetTime());
            chat.time = mLastChatTime;
            return chat;
        }

        private ChannelDTO Speak(PlayerRecord p, int channel, string content, long after, ref int code)
        {
            if (channel != (int)ChatChannelType.WORLD && channel != (int)ChatChannelType.LEGION)
            {
                code = BAD_REQUEST; // private chat goes by SpeakToOther
                return null;
            }
            lock (mLegions)
            {
                if (channel == (int)ChatChannelType.LEGION && LegionOf(p) == null)
                {
                    code = NOT_IN_LEGION;
                    return null;
                }
            }
            lock (mChannels)
            {
                Chats(p, channel).Add(Chat(p, content));
            }
            return Channel(p, channel, after);
        }

        // A private chat, kept for both players; its attribute names the player spoken to.
        private ChannelDTO SpeakToOther(PlayerRecord p, string name, string content, long after, ref int code)
        {
            PlayerRecord to = FindPlayerByName(name);
            if (to == null || to.PlayerID == p.PlayerID)
            {
                code = NO_SUCH_PLAYER;
                return null;
            }
            lock (mChannels)
            {
                ChatDTO chat = Chat(p, content);
                TextAttributeDTO attr = Blank.Of<TextAttributeDTO>();
                attr.player.playerID = to.PlayerID;
                attr.player.playerName = to.Name;
                attr.player.playerLevel = to.Level;
                chat.attributeList.Add(attr);
                Chats(p, (int)ChatChannelType.PERSON).Add(chat);
                Chats(to, (int)ChatChannelType.PERSON).Add(chat);
            }
            return Channel(p, (int)ChatChannelType.PERSON, after);
        }

        // Player id -> the players it has shielded, out of the most a player may shield.
        private readonly Dictionary<long, List<long>> mShields = new Dictionary<long, List<long>>();

        private ShieldListDTO ShieldList(PlayerRecord p)
        {
            ShieldListDTO dto = Blank.Of<ShieldListDTO>();
            dto.maxNum = SHIELD_MAX_NUM;
            lock (mShields)
            {
                List<long> ids;
                if (mShields.TryGetValue(p.PlayerID, out ids))
                {
                    foreach (long id in ids)
                    {
                        PlayerRecord shielded = FindPlayer(id);
                        if (shielded != null)
                        {
                            dto.shields.Add(RoleDTO(shielded));
                        }
                    }
                }
            }
            return dto;
        }

        private object ChangeShield(PlayerRecord p, long playerID, bool add, ref int code)
        {
            if (playerID == p.PlayerID || FindPlayer(playerID) == null)
            {
                code = NO_SUCH_PLAYER;
                return null;
            }
            lock (mShields)
            {
                List<long> ids = ListOf(mShields, p.PlayerID);
                if (add && ids.Count >= SHIELD_MAX_NUM)
                {
                    code = BAD_REQUEST;
                    return null;
                }
                ids.Remove(playerID);
                if (add)
                {
                    ids.Add(playerID);
                }
            }
            return null;
        }

        // A player as others see it (COMMON_PLAYER_INFO, shield and recently lists); a created player counts as online.
        internal static RoleDTO RoleDTO(PlayerRecord p)
        {
            RoleDTO dto = Blank.Of<RoleDTO>();
            dto.playerID = p.PlayerID;
            dto.name = p.Name;
            dto.level = p.Level;
            dto.gender = p.Gender;
            dto.online = p.Created;
            return dto;
        }

        private RoleDTO PlayerInfo(long playerID, ref int code)
        {
            PlayerRecord p = FindPlayer(playerID);
            if (p == null)
            {
                code = NO_SUCH_PLAYER;
                return null;
            }
            RoleDTO dto = RoleDTO(p);
            dto.power = Power(p); // in whole points, as the rank rows and HOME show it
            dto.legion = mWorld.LegionOf(p) ?? dto.legion; // COMMON_PLAYER_INFO offers stationing to a player of the same legion
            return dto;
        }

        // Game settings: all on for a new player, as each player turns them (GameSetupType) on and off.
        private readonly Dictionary<long, Dictionary<int, bool>> mGameSetups = new Dictionary<long, Dictionary<int, bool>>();

        private GameSetupDTO ChangeGameSetup(PlayerRecord p, int typeID, bool open)
        {
            lock (mGameSetups)
            {
                Dictionary<int, bool> setups;
                if (!mGameSetups.TryGetValue(p.PlayerID, out setups))
                {
                    setups = new Dictionary<int, bool>();
                    mGameSetups[p.PlayerID] = setups;
                }
                setups[typeID] = open;
            }
            GameSetupDTO dto = Blank.Of<GameSetupDTO>();
            dto.typeID = typeID;
            dto.open = open;
            return dto;
        }

        private bool GameSetupOpen(PlayerRecord p, GameSetupType type)
        {
            lock (mGameSetups)
            {
                Dictionary<int, bool> setups;
                bool open;
                return !mGameSetups.TryGetValue(p.PlayerID, out setups) || !setups.TryGetValue((int)type, out open) || open;
            }
        }

        // The system's welcome to a player who has created its role: an award mail of silver.
        private const string WELCOME_MAIL_TITLE = "欢迎主公";
        private const string WELCOME_MAIL_CONTENT = "乱世初临，略备薄礼，请主公笑纳。";
        private const long WELCOME_MAIL_SILVER = 1000;

        // A system award mail in the player's box: its appendix, a resource, is gained once (P_GainAllAppendix).
        private void SendAwardMail(PlayerRecord to, string title, string content, ResourcesType type, long number)
        {
            lock (mMails)
            {
                MailDTO mail = Letter(to, to, title, content, MailType.AWARD, (int)MailStatus.UNREAD);
                mail.senderType = (int)MailBoxType.SYSTEM;
                mail.sendName = string.Empty;
                mail.sendPlayerID = 0;
                AwardDTO award = Blank.Of<AwardDTO>();
                award.itemID = RESOURCE_ITEM_IDS[type];
                award.itemType = (int)SGItemType.RESOURCES;
                award.number = number;
                mail.appendix.awardList.Add(award);
                Mails(to.PlayerID).Add(mail);
            }
        }

        private static void GainAppendix(Session session, MailDTO mail)
        {
            if (!mail.gained)
            {
                foreach (AwardDTO award in mail.appendix.awardList)
                {
                    foreach (KeyValuePair<ResourcesType, int> r in RESOURCE_ITEM_IDS)
                    {
                        if (r.Value == award.itemID)
                        {
                            GainResource(session, r.Key, award.number);
                        }
                    }
                }
            }
            mail.gained = true;
        }

        // What the client polls to learn of new mails and gifts (it then asks for its mail box, its friends).
        private RemindDTO Remind(PlayerRecord p)
        {
            RemindDTO dto = Blank.Of<RemindDTO>();
            lock (mMails)
            {
                dto.unReadMailNum = Mails(p.PlayerID).FindAll(m => m.mailState == (int)MailStatus.UNREAD).Count;
            }
            lock (mGifts)
            {
                dto.friendGiftNum = Gifts(p.PlayerID).Values.Count(gained => !gained);
            }
            dto.firstColiseumName = FirstColiseumName(); // Coliseum.cs
            dto.LegionCampaignAward = LegionCampaignAwards(p); // LegionCampaign.cs
            return dto;
        }

        // Friends' gifts: player id -> the friends it has presented to; the gifts it has been presented (sender id ->
        // gained); the gifts it has gained.
        private const int FRIEND_GAIN_GIFT_MAX = 20; // FRIEND_VIEW_MAX_GAIN_GIFT_NUM
        private readonly Dictionary<long, List<long>> mPresented = new Dictionary<long, List<long>>();
        private readonly Dictionary<long, Dictionary<long, bool>> mGifts = new Dictionary<long, Dictionary<long, bool>>();
        private readonly Dictionary<long, int> mGainedGifts = new Dictionary<long, int>();

        private Dictionary<long, bool> Gifts(long playerID)
        {
            Dictionary<long, bool> gifts;
            if (!mGifts.TryGetValue(playerID, out gifts))
            {
                gifts = new Dictionary<long, bool>();
                mGifts[playerID] = gifts;
            }
            return gifts;
        }

        // The friend list with whom the player may still present to, the gifts presented to it and the gifts gained.
        private FriendListDTO WithGifts(PlayerRecord p, FriendListDTO dto)
        {
            lock (mGifts)
            {
                List<long> presented = ListOf(mPresented, p.PlayerID);
                dto.friendList.ForEach(f => f.canPresent = !presented.Contains(f.playerID));
                foreach (KeyValuePair<long, bool> g in Gifts(p.PlayerID))
                {
                    PlayerRecord from = FindPlayer(g.Key);
                    if (from != null)
                    {
                        FriendGiftDTO gift = Blank.Of<FriendGiftDTO>();
                        gift.friend = FriendDTO(from);
                        gift.gain = g.Value;
                        dto.giftList.Add(gift);
                    }
                }
                int gained;
                mGainedGifts.TryGetValue(p.PlayerID, out gained);
                dto.gainTimes = gained;
            }
            return dto;
        }

        private List<long> FriendIDs(PlayerRecord p)
        {
            lock (mFriends)
            {
                return new List<long>(ListOf(mFriends, p.PlayerID));
            }
        }

        // A gift to a friend not presented to yet: it lands in the friend's gift list.
        private void Present(PlayerRecord p, long friendID, ref int code)
        {
            lock (mGifts)
            {
                List<long> presented = ListOf(mPresented, p.PlayerID);
                if (!FriendIDs(p).Contains(friendID) || presented.Contains(friendID))
                {
                    code = BAD_REQUEST;
                    return;
                }
                presented.Add(friendID);
                Gifts(friendID)[p.PlayerID] = false;
            }
        }

        private SendGiftResultDTO PresentAll(PlayerRecord p)
        {
            SendGiftResultDTO dto = Blank.Of<SendGiftResultDTO>();
            lock (mGifts)
            {
                foreach (long id in FriendIDs(p))
                {
                    int code = 0;
                    Present(p, id, ref code);
                    if (code == 0)
                    {
                        dto.friendList.Add(id);
                    }
                }
            }
            return dto;
        }

        // Gains the gift from a player (every gift not gained for 0), while fewer than the most have been gained.
        private GainGiftResultDTO GainGifts(PlayerRecord p, long fromID, ref int code)
        {
            GainGiftResultDTO dto = Blank.Of<GainGiftResultDTO>();
            lock (mGifts)
            {
                Dictionary<long, bool> gifts = Gifts(p.PlayerID);
                int gained;
                mGainedGifts.TryGetValue(p.PlayerID, out gained);
                foreach (long id in new List<long>(gifts.Keys))
                {
                    if (!gifts[id] && (fromID == 0 || id == fromID) && gained < FRIEND_GAIN_GIFT_MAX)
                    {
                        gifts[id] = true;
                        gained++;
                        dto.friendList.Add(id);
                    }
                }
                if (fromID != 0 && dto.friendList.Count == 0)
                {
                    code = BAD_REQUEST;
                }
                mGainedGifts[p.PlayerID] = gained;
                dto.gainTimes = gained;
            }
            return dto;
        }
    }
}
