// Stand-in for the game's server: mail, chat, shields, other players' info, game settings and gift cards of the
// server's players, kept in memory while it runs like the players themselves. A mail goes to players by name; a chat
// to the world channel, the player's legion's or privately to a player by name; a player shields others from its chat; the settings a
// player turns on and off come back with its game.
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;

namespace GameServer
{
    public partial class Answers
    {
        // A gift card key the server has not issued (it issues none).
        public const int NO_SUCH_GIFT_CARD = 41;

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
                    body = ChangeMails(p, (string)args[0], mail => mail.gained = true);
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
                    code = NO_SUCH_GIFT_CARD;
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
            dto.power = PlayerPower(p).power;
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
    }
}
