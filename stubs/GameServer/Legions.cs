// Stand-in for the game's server: legions, their techs, welfare and campaign, and the rank lists. Legions are kept in
// memory while the server runs, like its players: a player makes a legion (as its chief) or applies to one (joined at
// once where the legion takes everyone in, else listed as an applicant until the chief or a vice chief accepts it, and
// it is told then); the chief appoints members to positions and may hand the legion to another member, whose place
// a member takes while the chief is offline; a member receives its join award once (by mail); the chief sets how the legion takes players in and its notice, and may dismiss it; the others may quit it. The legion
// rank lists the legions, the other ranks the created players. The item IDs are those of the item models
// (Data/res/ab/config/itemmodels: LTE$... legion techs, LCC$... legion campaign chapters).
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
        // Refusals: the player is in no legion / already in one; no legion of that id or name; the name is taken or
        // blank; only the chief or a vice chief may do it; the tech is not unlocked or at its top; the player is below
        // the legion's level or power limit; the chief may dismiss its legion, not quit it.
        public const int NOT_IN_LEGION = 61;
        public const int IN_LEGION = 62;
        public const int NO_SUCH_LEGION = 63;
        public const int BAD_LEGION_NAME = 64;
        public const int NOT_LEGION_OFFICER = 65;
        public const int TECH_NOT_OPEN = 66;
        public const int BELOW_LEGION_LIMIT = 67;
        public const int CHIEF_MAY_NOT_QUIT = 68;
        public const int CHIEF_ONLINE = 69; // a member may take the chief's place only while the chief is offline

        // A new legion: level 1 of at most LEGION_TOP_LEVEL, LEGION_BASE_MEMBERS members and LEGION_LEVEL_MEMBERS more a level.
        private const int LEGION_TOP_LEVEL = 10;
        private const int LEGION_BASE_MEMBERS = 20;
        private const int LEGION_LEVEL_MEMBERS = 5;
        // Techs (item models LTE$...): the legion level tech (its level is the legion's) and the others, each unlocked
        // at a legion level; a tech of level L takes TECH_LEVEL_EXP * L exp to the next (the models' maxExpFX); each
        // contribution adds CONTRIBUTE_EXP to the tech and the legion's constructions.
        private const int LEGION_LEVEL_TECH = 1066000001;
        private static readonly Dictionary<int, int> TECH_UNLOCK_LEVELS = new Dictionary<int, int>
        {
            { LEGION_LEVEL_TECH, 1 }, { 1066000002, 1 }, { 1066000003, 2 }
        };
        private const long TECH_LEVEL_EXP = 100;
        private const long CONTRIBUTE_EXP = 10;
        // Welfare: the active level a legion starts at and the exp of each active level.
        private const int WELFARE_ACTIVE_LEVEL = 1;
        private const long WELFARE_ACTIVE_LEVEL_EXP = 1000;
        // The legion campaign's chapters (item models LCC$...): chapter n opens at legion level n; its levels.
        private const int FIRST_LEGION_CAMPAIGN_CHAPTER = 1136000001;
        private const int LEGION_CAMPAIGN_CHAPTERS = 2;
        private const int LEGION_CAMPAIGN_CHAPTER_LEVELS = 3;

        private class LegionRecord
        {
            public long ID;
            public string Name;
            public string Notice;
            public int AcceptType;
            public int AcceptLevelLimit;
            public long AcceptPowerLimit;
            public int Level = 1;
            public long Constructions;
            // member id -> position, in the order joined
            public readonly Dictionary<long, int> Members = new Dictionary<long, int>();
            public readonly List<long> Applicants = new List<long>();
            // tech item id -> level and exp
            public readonly Dictionary<int, int> TechLevels = new Dictionary<int, int>();
            public readonly Dictionary<int, long> TechExps = new Dictionary<int, long>();
            // The legion campaign (LegionCampaign.cs): level item id -> blood left (absent: whole) and -> the members
            // who took its award; the battle welfare's goods to allocate, one item id each.
            public readonly Dictionary<int, int> CampaignBlood = new Dictionary<int, int>();
            public readonly Dictionary<int, HashSet<long>> CampaignGained = new Dictionary<int, HashSet<long>>();
            public readonly List<int> BattleWelfare = new List<int>();
            // The active welfare (LegionFuncs.cs): member id -> activeness today, -> the silver of the active welfare taken.
            public readonly Dictionary<long, long> DailyActive = new Dictionary<long, long>();
            public readonly Dictionary<long, long> ActiveWelfareTaken = new Dictionary<long, long>();
        }

        private readonly Dictionary<long, LegionRecord> mLegions = new Dictionary<long, LegionRecord>();
        // Player id -> times contributed, by contribute type.
        private readonly Dictionary<long, Dictionary<int, int>> mContributes = new Dictionary<long, Dictionary<int, int>>();
        private long mLastLegionID;
        // The players who received their join award (a mail of silver).
        private readonly HashSet<long> mJoinAwarded = new HashSet<long>();
        private const long JOIN_AWARD_SILVER = 1000;
        private const string JOIN_AWARD_TITLE = "入团福利";
        private const long LEGION_CREATE_SILVER = 5000;
        private const long LEGION_CREATE_SYCEE = 500;

        // Legion, tech, welfare and rank requests; false for any other.
        private bool AnswerLegion(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            PlayerRecord p = session.Player;
            body = null;
            lock (mLegions)
            {
                switch (protocol)
                {
                    case LegionRemoteService.P_Create:
                        body = CreateLegion(session, (string)args[0], (string)args[1], Convert.ToInt32(args[2]), Convert.ToInt32(args[3]), ref code);
                        return true;
                    case LegionRemoteService.P_GetLegion:
                        body = MyLegion(p, ref code);
                        return true;
                    case LegionRemoteService.P_GetLegionMembers:
                        body = LegionMembers(p, ref code);
                        return true;
                    case LegionRemoteService.P_GetApplicants:
                        body = Applicants(p, ref code);
                        return true;
                    case LegionRemoteService.P_GetMemberApplyInfo:
                        body = MemberApplyInfo(p);
                        return true;
                    case LegionRemoteService.P_Apply:
                        body = ApplyLegion(p, Convert.ToInt64(args[0]), ref code);
                        return true;
                    case LegionRemoteService.P_Appoint:
                        body = Appoint(p, Convert.ToInt64(args[0]), Convert.ToInt32(args[1]), ref code);
                        return true;
                    case LegionRemoteService.P_TransferChief:
                        body = TransferChief(session, Convert.ToInt64(args[0]), ref code);
                        return true;
                    case LegionRemoteService.P_Promotion:
                        body = Promotion(session, Convert.ToInt32(args[0]), ref code);
                        return true;
                    case LegionRemoteService.P_ReceiveJoinAward:
                        body = ReceiveJoinAward(p, ref code);
                        return true;
                    case LegionRemoteService.P_Accept:
                        body = AcceptApplicant(session, Convert.ToInt64(args[0]), ref code);
                        return true;
                    case LegionRemoteService.P_RejectApplication:
                        body = RejectApplicants(p, Convert.ToInt64(args[0]), ref code);
                        return true;
                    case LegionRemoteService.P_RejectAllApplication:
                        body = RejectApplicants(p, 0, ref code);
                        return true;
                    case LegionRemoteService.P_Setting:
                        body = ChangeSetting(p, (LegionSettingDTO)args[0], ref code);
                        return true;
                    case LegionRemoteService.P_Dismiss:
                        body = LeaveLegion(session, true, ref code);
                        return true;
                    case LegionRemoteService.P_Quit:
                        body = LeaveLegion(session, false, ref code);
                        return true;
                    case LegionRemoteService.P_GetLegionRank:
                        body = FindLegionRank((string)args[0], ref code);
                        return true;
                    case RankRemoteService.P_GetRankList:
                        body = RankList(p, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), Convert.ToInt32(args[2]));
                        return true;
                    case TechRemoteService.P_GetTechInstitute:
                        body = TechInstitute(p, ref code);
                        return true;
                    case TechRemoteService.P_Contribute:
                        body = Contribute(p, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), ref code);
                        return true;
                    case LegionRemoteService.P_GetLegionCampaignInfo:
                        body = LegionCampaign(p, ref code);
                        return true;
                    case LegionWelfareRemoteService.P_GetLegionWelfareInfo:
                        body = WelfareInfo(p, ref code);
                        return true;
                }
                return false;
            }
        }

        // The game loaded: with the player's legion, if it is in one.
        private GameDTO WithLegion(PlayerRecord p, GameDTO game)
        {
            lock (mLegions)
            {
                game.legionMember = LegionMemberInfo(p);
            }
            return game;
        }

        private LegionRecord LegionOf(PlayerRecord p)
        {
            return mLegions.Values.FirstOrDefault(l => l.Members.ContainsKey(p.PlayerID));
        }

        private LegionMemberInfoDTO LegionMemberInfo(PlayerRecord p)
        {
            LegionMemberInfoDTO dto = Blank.Of<LegionMemberInfoDTO>();
            LegionRecord legion = LegionOf(p);
            if (legion != null)
            {
                dto.legion.id = legion.ID;
                dto.legion.name = legion.Name;
                dto.position = legion.Members[p.PlayerID];
            }
            dto.receivedJoinAward = mJoinAwarded.Contains(p.PlayerID);
            return dto;
        }

        private static int MaxMembers(LegionRecord legion)
        {
            return LEGION_BASE_MEMBERS + LEGION_LEVEL_MEMBERS * (legion.Level - 1);
        }

        private LegionDTO LegionDTO(LegionRecord legion)
        {
            LegionDTO dto = Blank.Of<LegionDTO>();
            dto.id = legion.ID;
            dto.name = legion.Name;
            dto.notice = legion.Notice;
            dto.acceptType = legion.AcceptType;
            dto.acceptLevelLimit = legion.AcceptLevelLimit;
            dto.acceptPowerLimit = legion.AcceptPowerLimit;
            dto.level = legion.Level;
            dto.topLevel = LEGION_TOP_LEVEL;
            dto.constructions = legion.Constructions;
            dto.memberNum = legion.Members.Count;
            dto.maxMemberNum = MaxMembers(legion);
            dto.rank = LegionsRanked().IndexOf(legion) + 1;
            PlayerRecord chief = legion.Members.Where(m => m.Value == (int)LegionPosition.CHIEF)
                .Select(m => FindPlayer(m.Key)).FirstOrDefault();
            dto.chiefName = chief == null ? string.Empty : chief.Name;
            return dto;
        }

        // A created player in no legion makes one with a name no legion has, for LEM$member's silver (LEGION_CREATE_NORMAL)
        // or sycee (LEGION_CREATE_SYCEE), and is its chief.
        private object CreateLegion(Session session, string name, string notice, int acceptType, int createType, ref int code)
        {
            PlayerRecord p = session.Player;
            if (LegionOf(p) != null)
            {
                code = IN_LEGION;
                return null;
            }
            name = (name ?? string.Empty).Trim();
            if (name.Length == 0 || mLegions.Values.Any(l => l.Name == name))
            {
                code = BAD_LEGION_NAME;
                return null;
            }
            bool sycee = createType == (int)LegionCreateType.SYCEE;
            long cost = sycee ? LEGION_CREATE_SYCEE : LEGION_CREATE_SILVER;
            if (!Pay(session, sycee ? ResourcesType.SYCEE : ResourcesType.SILVER, cost))
            {
                return CostFail(sycee ? ResourcesType.SYCEE : ResourcesType.SILVER, cost, ref code);
            }
            LegionRecord legion = new LegionRecord();
            legion.ID = ++mLastLegionID;
            legion.Name = name;
            legion.Notice = notice ?? string.Empty;
            legion.AcceptType = acceptType;
            legion.Members[p.PlayerID] = (int)LegionPosition.CHIEF;
            foreach (int tech in TECH_UNLOCK_LEVELS.Keys)
            {
                legion.TechLevels[tech] = 1;
                legion.TechExps[tech] = 0;
            }
            mLegions[legion.ID] = legion;
            foreach (LegionRecord other in mLegions.Values)
            {
                other.Applicants.Remove(p.PlayerID);
            }
            return LegionDTO(legion);
        }

        private LegionDTO MyLegion(PlayerRecord p, ref int code)
        {
            LegionRecord legion = LegionOf(p);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            return LegionDTO(legion);
        }

        private LegionMemberDTO LegionMemberDTO(PlayerRecord member, int position)
        {
            LegionMemberDTO dto = Blank.Of<LegionMemberDTO>();
            dto.playeID = member.PlayerID;
            dto.name = member.Name;
            dto.gender = member.Gender;
            dto.position = position;
            dto.level = member.Level;
            dto.power = Power(member);
            dto.dailyActi = DailyActive(member);
            dto.online = true;
            return dto;
        }

        private LegionMemberListDTO LegionMembers(PlayerRecord p, ref int code)
        {
            LegionRecord legion = LegionOf(p);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            LegionMemberListDTO dto = Blank.Of<LegionMemberListDTO>();
            foreach (KeyValuePair<long, int> m in legion.Members)
            {
                PlayerRecord member = FindPlayer(m.Key);
                if (member != null)
                {
                    dto.members.Add(LegionMemberDTO(member, m.Value));
                }
            }
            return dto;
        }

        // The applicants of one's legion (none for a player in no legion).
        private ApplicantListDTO Applicants(PlayerRecord p, ref int code)
        {
            LegionRecord legion = LegionOf(p);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            ApplicantListDTO dto = Blank.Of<ApplicantListDTO>();
            foreach (long id in legion.Applicants)
            {
                PlayerRecord applicant = FindPlayer(id);
                if (applicant != null)
                {
                    ApplicantDTO a = Blank.Of<ApplicantDTO>();
                    a.playerID = applicant.PlayerID;
                    a.name = applicant.Name;
                    a.level = applicant.Level;
                    a.power = Power(applicant);
                    dto.applicants.Add(a);
                }
            }
            return dto;
        }

        private LegionMemberApplyInfoDTO MemberApplyInfo(PlayerRecord p)
        {
            LegionMemberApplyInfoDTO dto = Blank.Of<LegionMemberApplyInfoDTO>();
            dto.applyIDList.AddRange(mLegions.Values.Where(l => l.Applicants.Contains(p.PlayerID)).Select(l => l.ID));
            return dto;
        }

        // A player in no legion applies to one whose level and power limits it meets: a legion accepting everyone takes it in at once (true), else it waits among the applicants (false).
        // A full legion takes nobody in.
        private BooleanListDTO ApplyLegion(PlayerRecord p, long legionID, ref int code)
        {
            if (LegionOf(p) != null)
            {
                code = IN_LEGION;
                return null;
            }
            LegionRecord legion;
            if (!mLegions.TryGetValue(legionID, out legion))
            {
                code = NO_SUCH_LEGION;
                return null;
            }
            if (legion.AcceptLevelLimit > p.Level || legion.AcceptPowerLimit > Power(p))
            {
                code = BELOW_LEGION_LIMIT;
                return null;
            }
            bool joined = legion.AcceptType == (int)LegionAcceptType.ACCEPT_AUTO && legion.Members.Count < MaxMembers(legion);
            if (joined)
            {
                Join(legion, p.PlayerID);
            }
            else if (!legion.Applicants.Contains(p.PlayerID))
            {
                legion.Applicants.Add(p.PlayerID);
            }
            BooleanListDTO dto = Blank.Of<BooleanListDTO>();
            dto.values.Add(joined);
            return dto;
        }

        private void Join(LegionRecord legion, long playerID)
        {
            legion.Members[playerID] = (int)LegionPosition.NORMAL;
            foreach (LegionRecord l in mLegions.Values)
            {
                l.Applicants.Remove(playerID);
            }
        }

        // The chief or a vice chief takes an applicant (still in no legion) in; the applicant is told it joined.
        private LegionMemberDTO AcceptApplicant(Session session, long applicantID, ref int code)
        {
            PlayerRecord p = session.Player;
            LegionRecord legion = OfficersLegion(p, ref code);
            if (legion == null)
            {
                return null;
            }
            PlayerRecord applicant = FindPlayer(applicantID);
            if (applicant == null || !legion.Applicants.Contains(applicantID) || LegionOf(applicant) != null)
            {
                legion.Applicants.Remove(applicantID);
                code = NO_SUCH_PLAYER;
                return null;
            }
            Join(legion, applicantID);
            PushTo(session, applicantID, LegionMemberInfo(applicant));
            return LegionMemberDTO(applicant, (int)LegionPosition.NORMAL);
        }

        // The chief gives another member a position below its own.
        private LegionMemberDTO Appoint(PlayerRecord p, long memberID, int position, ref int code)
        {
            LegionRecord legion = LegionOf(p);
            PlayerRecord member = FindPlayer(memberID);
            if (legion == null || legion.Members[p.PlayerID] != (int)LegionPosition.CHIEF)
            {
                code = NOT_LEGION_OFFICER;
                return null;
            }
            if (member == null || memberID == p.PlayerID || !legion.Members.ContainsKey(memberID)
                || position <= (int)LegionPosition.CHIEF || position > (int)LegionPosition.NORMAL)
            {
                code = BAD_REQUEST;
                return null;
            }
            legion.Members[memberID] = position;
            return LegionMemberDTO(member, position);
        }

        // The chief hands the legion to another member and becomes a plain member; the new chief is told.
        private LegionMemberListDTO TransferChief(Session session, long memberID, ref int code)
        {
            PlayerRecord p = session.Player;
            LegionMemberDTO chief = Appoint(p, memberID, (int)LegionPosition.NORMAL, ref code);
            if (chief == null)
            {
                return null;
            }
            LegionRecord legion = LegionOf(p);
            legion.Members[memberID] = (int)LegionPosition.CHIEF;
            legion.Members[p.PlayerID] = (int)LegionPosition.NORMAL;
            PushTo(session, memberID, LegionMemberInfo(FindPlayer(memberID)));
            LegionMemberListDTO dto = Blank.Of<LegionMemberListDTO>();
            dto.members.Add(LegionMemberDTO(FindPlayer(memberID), (int)LegionPosition.CHIEF));
            dto.members.Add(LegionMemberDTO(p, (int)LegionPosition.NORMAL));
            return dto;
        }

        // A member takes the chief's place while the chief is not online (no connection open); the chief becomes a
        // plain member and is told when it comes back (its game's legion membership).
        private LegionMemberDTO Promotion(Session session, int position, ref int code)
        {
            PlayerRecord p = session.Player;
            LegionRecord legion = LegionOf(p);
            if (legion == null || position != (int)LegionPosition.CHIEF || legion.Members[p.PlayerID] == position)
            {
                code = legion == null ? NOT_IN_LEGION : BAD_REQUEST;
                return null;
            }
            long chiefID = legion.Members.First(m => m.Value == (int)LegionPosition.CHIEF).Key;
            lock (mSessions)
            {
                if (mSessions.Exists(s => s.Player != null && s.Player.PlayerID == chiefID))
                {
                    code = CHIEF_ONLINE;
                    return null;
                }
            }
            legion.Members[chiefID] = (int)LegionPosition.NORMAL;
            legion.Members[p.PlayerID] = position;
            return LegionMemberDTO(p, position);
        }

        // A member's join award, once: a system award mail of JOIN_AWARD_SILVER silver.
        private LegionMemberInfoDTO ReceiveJoinAward(PlayerRecord p, ref int code)
        {
            if (LegionOf(p) == null || mJoinAwarded.Contains(p.PlayerID))
            {
                code = LegionOf(p) == null ? NOT_IN_LEGION : BAD_REQUEST;
                return null;
            }
            mJoinAwarded.Add(p.PlayerID);
            SendAwardMail(p, JOIN_AWARD_TITLE, JOIN_AWARD_TITLE, ResourcesType.SILVER, JOIN_AWARD_SILVER);
            return LegionMemberInfo(p);
        }

        // The chief's or a vice chief's legion (null, with the refusal, for others).
        private LegionRecord OfficersLegion(PlayerRecord p, ref int code)
        {
            LegionRecord legion = LegionOf(p);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            int position = legion.Members[p.PlayerID];
            if (position != (int)LegionPosition.CHIEF && position != (int)LegionPosition.VICE_CHIEF)
            {
                code = NOT_LEGION_OFFICER;
                return null;
            }
            return legion;
        }

        // The chief or a vice chief turns down an applicant (all of them for 0).
        private object RejectApplicants(PlayerRecord p, long applicantID, ref int code)
        {
            LegionRecord legion = OfficersLegion(p, ref code);
            if (legion != null)
            {
                legion.Applicants.RemoveAll(id => applicantID == 0 || id == applicantID);
            }
            return null;
        }

        // The chief or a vice chief sets how the legion takes players in (and their level and power limits) and its notice.
        private LegionDTO ChangeSetting(PlayerRecord p, LegionSettingDTO setting, ref int code)
        {
            LegionRecord legion = OfficersLegion(p, ref code);
            if (legion == null)
            {
                return null;
            }
            legion.AcceptType = setting.acceptType;
            legion.AcceptLevelLimit = Math.Max(0, setting.levelLimit);
            legion.AcceptPowerLimit = Math.Max(0, setting.powerLimit);
            legion.Notice = setting.notice ?? string.Empty;
            return LegionDTO(legion);
        }

        // The chief dismisses its legion (every member is in none then), another member quits it: the answer has no
        // body, and the player is pushed its membership (no legion).
        private object LeaveLegion(Session session, bool dismiss, ref int code)
        {
            PlayerRecord p = session.Player;
            LegionRecord legion = LegionOf(p);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            bool chief = legion.Members[p.PlayerID] == (int)LegionPosition.CHIEF;
            if (dismiss != chief)
            {
                code = dismiss ? NOT_LEGION_OFFICER : CHIEF_MAY_NOT_QUIT;
                return null;
            }
            if (dismiss)
            {
                mLegions.Remove(legion.ID);
            }
            else
            {
                legion.Members.Remove(p.PlayerID);
            }
            session.Pushes.Add(LegionMemberInfo(p));
            return null;
        }

        // Legions by level, then constructions, then age.
        private List<LegionRecord> LegionsRanked()
        {
            return mLegions.Values.OrderByDescending(l => l.Level).ThenByDescending(l => l.Constructions)
                .ThenBy(l => l.ID).ToList();
        }

        private RankDTO LegionRankDTO(LegionRecord legion, int rank)
        {
            RankDTO dto = Blank.Of<RankDTO>();
            LegionDTO l = LegionDTO(legion);
            dto.field.rank = rank;
            dto.field.legionID = l.id;
            dto.field.legionName = l.name;
            dto.field.legionChief = l.chiefName;
            dto.field.legionLevel = l.level;
            dto.field.legionMemberNum = l.memberNum;
            dto.field.legionMaxMemberNum = l.maxMemberNum;
            dto.field.legionAcceptType = l.acceptType;
            dto.field.legionNotice = l.notice;
            dto.field.legionLevelLimit = l.acceptLevelLimit;
            dto.field.legionPowerLimit = l.acceptPowerLimit;
            dto.field.legionPower = legion.Members.Keys.Select(id => FindPlayer(id)).Where(m => m != null).Sum(m => Power(m)); // its members'
            PlayerRecord chief = FindPlayer(legion.Members.First(m => m.Value == (int)LegionPosition.CHIEF).Key);
            dto.field.playerID = chief.PlayerID; // the row's tap opens its chief's info, its level column the chief's
            dto.field.playerName = chief.Name;
            dto.field.playerLevel = chief.Level;
            return dto;
        }

        private RankDTO FindLegionRank(string name, ref int code)
        {
            List<LegionRecord> ranked = LegionsRanked();
            int i = ranked.FindIndex(l => l.Name == name);
            if (i < 0)
            {
                code = NO_SUCH_LEGION;
                return null;
            }
            return LegionRankDTO(ranked[i], i + 1);
        }

        // A player's power (PlayerPowerDTO's is in hundredths).
        internal static long Power(PlayerRecord p)
        {
            return PlayerPower(p).power / 100;
        }

        // A player's value on a player rank: its power, its campaign levels' stars, its prestige or achievement points;
        // the rest unknown (0).
        private long RankValue(PlayerRecord p, SGRankType type)
        {
            switch (type)
            {
                case SGRankType.PLAYER_POWER_RANK:
                    return Power(p);
                case SGRankType.CAMPAIGN_STAR_RANK:
                    CampaignState s = Campaign(p);
                    lock (s) return s.LevelStars.Values.Sum();
                case SGRankType.PRESTIGE_RANK:
                    return Have(p.Resources, (int)ResourcesType.PRESTIGE);
                case SGRankType.ACHIEVEMENT_RANK:
                    return Have(p.Resources, (int)ResourcesType.ACHIEVEMENT);
            }
            return 0;
        }

        private RankDTO PlayerRankDTO(PlayerRecord player, SGRankType type, int rank)
        {
            RankDTO dto = Blank.Of<RankDTO>();
            dto.field.rank = rank;
            dto.field.playerID = player.PlayerID;
            dto.field.playerName = player.Name;
            dto.field.playerLevel = player.Level;
            dto.field.power = Power(player);
            dto.field.number = RankValue(player, type);
            LegionRecord legion = LegionOf(player);
            if (legion != null)
            {
                dto.field.legionID = legion.ID;
                dto.field.legionName = legion.Name;
            }
            return dto;
        }

        // A page (from 1) of a rank list: the legion rank lists the legions (its own rank: the player's legion), the
        // others the created players by their value, the oldest first of a value alike (its own rank: the player).
        private RankListDTO RankList(PlayerRecord p, int typeID, int pageNum, int pageSize)
        {
            SGRankType type = (SGRankType)typeID;
            List<RankDTO> items = new List<RankDTO>();
            RankDTO own = null;
            if (type == SGRankType.LEGION_RANK)
            {
                List<LegionRecord> ranked = LegionsRanked();
                LegionRecord mine = LegionOf(p);
                for (int i = 0; i < ranked.Count; i++)
                {
                    items.Add(LegionRankDTO(ranked[i], i + 1));
                    if (ranked[i] == mine)
                    {
                        own = items[i];
                    }
                }
            }
            else
            {
                List<PlayerRecord> players;
                lock (mPlayers)
                {
                    players = mPlayers.Values.Where(x => x.Created && mWorld.OnRank(x, type)).OrderByDescending(x => RankValue(x, type))
                        .ThenBy(x => x.PlayerID).ToList();
                }
                for (int i = 0; i < players.Count; i++)
                {
                    items.Add(PlayerRankDTO(players[i], type, i + 1));
                    if (players[i] == p)
                    {
                        own = items[i];
                    }
                }
            }
            RankListDTO dto = Blank.Of<RankListDTO>();
            dto.rankType = typeID;
            dto.rankSize = items.Count;
            pageSize = Math.Max(1, pageSize);
            dto.maxPageNum = (items.Count + pageSize - 1) / pageSize;
            dto.itemList.AddRange(items.Skip((Math.Max(1, pageNum) - 1) * pageSize).Take(pageSize));
            if (own == null)
            {
                dto.ownRank.emptyItem = true;
            }
            else
            {
                dto.ownRank = own;
            }
            return dto;
        }

        private Dictionary<int, int> ContributeTimes(PlayerRecord p)
        {
            Dictionary<int, int> times;
            if (!mContributes.TryGetValue(p.PlayerID, out times))
            {
                times = new Dictionary<int, int>();
                mContributes[p.PlayerID] = times;
            }
            return times;
        }

        private static LegionTechDTO TechDTO(LegionRecord legion, int tech)
        {
            LegionTechDTO dto = Blank.Of<LegionTechDTO>();
            dto.itemID = tech;
            dto.level = legion.TechLevels[tech];
            dto.exp = legion.TechExps[tech];
            dto.maxExp = TECH_LEVEL_EXP * dto.level;
            return dto;
        }

        private LegionTechOwnerDTO TechInstitute(PlayerRecord p, ref int code)
        {
            LegionRecord legion = LegionOf(p);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            LegionTechOwnerDTO dto = Blank.Of<LegionTechOwnerDTO>();
            dto.level = legion.Level;
            dto.constructions = legion.Constructions;
            foreach (int tech in legion.TechLevels.Keys)
            {
                dto.techList.teches.Add(TechDTO(legion, tech));
            }
            foreach (KeyValuePair<int, int> t in ContributeTimes(p))
            {
                ContributeRecordDTO r = Blank.Of<ContributeRecordDTO>();
                r.contributeType = t.Key;
                r.times = t.Value;
                dto.contributeRecords.contributeRecords.Add(r);
            }
            return dto;
        }

        // A member contributes to an unlocked tech below its top (the legion level tech: the legion's top level; the
        // others: the legion's level): the tech gains exp, levelling up when full; the legion gains constructions, and
        // its level follows its legion level tech.
        private ContributeResultDTO Contribute(PlayerRecord p, int tech, int contributeType, ref int code)
        {
            LegionRecord legion = LegionOf(p);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            int top = tech == LEGION_LEVEL_TECH ? LEGION_TOP_LEVEL : legion.Level;
            if (!legion.TechLevels.ContainsKey(tech) || !Enum.IsDefined(typeof(TechContributeType), contributeType))
            {
                code = BAD_REQUEST;
                return null;
            }
            if (legion.Level < TECH_UNLOCK_LEVELS[tech] || legion.TechLevels[tech] >= top)
            {
                code = TECH_NOT_OPEN;
                return null;
            }
            legion.Constructions += CONTRIBUTE_EXP;
            legion.TechExps[tech] += CONTRIBUTE_EXP;
            long max = TECH_LEVEL_EXP * legion.TechLevels[tech];
            if (legion.TechExps[tech] >= max)
            {
                legion.TechExps[tech] -= max;
                legion.TechLevels[tech]++;
            }
            legion.Level = legion.TechLevels[LEGION_LEVEL_TECH];
            Dictionary<int, int> times = ContributeTimes(p);
            int n;
            times.TryGetValue(contributeType, out n);
            times[contributeType] = n + 1;
            ContributeResultDTO dto = Blank.Of<ContributeResultDTO>();
            dto.level = legion.Level;
            dto.constructions = legion.Constructions;
            dto.maxMemberNum = MaxMembers(legion);
            dto.tech = TechDTO(legion, tech);
            return dto;
        }

        // The legion campaign: its chapters, those up to the legion's level open to challenge, with their levels passed and awarded.
        private LegionCampaignDTO LegionCampaign(PlayerRecord p, ref int code)
        {
            LegionRecord legion = LegionOf(p);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            LegionCampaignDTO dto = Blank.Of<LegionCampaignDTO>();
            for (int n = 1; n <= LEGION_CAMPAIGN_CHAPTERS; n++)
            {
                LegionCampaignChapterInfoDTO chapter = Blank.Of<LegionCampaignChapterInfoDTO>();
                chapter.chapterNum = n;
                chapter.itemID = FIRST_LEGION_CAMPAIGN_CHAPTER + n - 1;
                chapter.challange = legion.Level >= n;
                chapter.totalLevelsNum = LEGION_CAMPAIGN_CHAPTER_LEVELS;
                LegionCampaignCounts(legion, p, n, out chapter.passLevelsNum, out chapter.gainLevelsNum);
                dto.chapterList.Add(chapter);
            }
            return dto;
        }

        // The legion's welfare: its level and constructions, its battle welfare and active welfare.
        private LegionWelfareDTO WelfareInfo(PlayerRecord p, ref int code)
        {
            LegionRecord legion = LegionOf(p);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            LegionWelfareDTO dto = Blank.Of<LegionWelfareDTO>();
            dto.level = legion.Level;
            dto.constructions = legion.Constructions;
            AddWelfare(legion, p, dto); // LegionFuncs.cs
            return dto;
        }
    }
}
