// Stand-in for the game's server: its world map and marches (WorldRemoteService), kept in memory while the server
// runs. The map is OVERSEAS_PLACE_VALID_AREA (0,0,500,500):
// the four capitals (item models CAP$...) each in the middle of its nation's homeland, the players' cities in a row
// (one a player, placed when it first loads the game) and a mine (MIN$...) wherever col and row are both 1 modulo 5.
// A march to a mine takes a quest slot (QUE$...) and is pushed back to its player as a QuestDTO going there; on the
// world's clock (a timer) it arrives and gathers, comes back and is finished with the mine's resource, each stage pushed
// to its player; called back it comes back with the part gathered so far, sped up (for sycee) its march ends at once.
// A march's soldiers leave the city while it is away. The
// capitals are held by their NPC lords, guarded by two NPC guards (CGU$...), until a legion raids them (CapitalWar.cs).
// Scouting and robbing are WorldFights.cs's; stations, relocating, scouting a capital and its raids by another legion
// Stations.cs's.
// The escort agency is Answers' (Escort.cs); the game data's escort times are World's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;

namespace GameServer
{
    public partial class World
    {
        // The stand-in's result codes for world and escort requests.
        public const int NO_SUCH_PLACE = 20;
        public const int NO_FREE_QUEST = 21;
        public const int NO_FIGHTER = 22;
        public const int NO_SUCH_QUEST = 24;

        private const int MAP_SIZE = 500;
        private const int HOMELAND_SIZE = 40;
        // capital item ID, nation, col, row (as the item models CAP$luoyang, CAP$xuchang, CAP$chengdu, CAP$jianye say)
        private static readonly int[][] CAPITALS =
        {
            new[] { 1034000001, (int)Nation.QUN, 250, 250 },
            new[] { 1034000002, (int)Nation.WEI, 250, 100 },
            new[] { 1034000003, (int)Nation.SHU, 100, 350 },
            new[] { 1034000004, (int)Nation.WU, 400, 350 },
        };
        // Each capital's occupation rank (SGRankType LUO_YANG_, XU_CHANG_, CHENG_DU_, JIAN_YE_OCCUPY_RANK) and its NPC
        // guards (CGU$guard_1, CGU$guard_2) with their shares.
        private static readonly int[] CAPITAL_RANKS = { 1035000013, 1035000015, 1035000016, 1035000014 };
        private static readonly int[] GUARDS = { 1046000001, 1046000002 };
        private static readonly int[] GUARD_SHARES = { 6000, 4000 };  // in hundredths of a percent
        private const int CITY_ITEM_ID = 1035000001;   // CIT$city (the client's WORLD_CITY_ITEMID)
        private const int FIRST_CITY_COL = 200;
        private const int CITY_ROW = 200;
        private const int CITY_GAP = 4;
        private const int CITY_MAX_BOOM = 1000;
        private const int MINE_EVERY = 5;
        private const int FIRST_MINE_ITEM_ID = 1036000001; // MIN$iron, MIN$wood, MIN$food
        private const int MINE_KINDS = 3;
        private const int MINE_LEVELS = 3;
        private static readonly int[] QUEST_SLOTS = { 1040000001, 1040000002, 1040000003 }; // QUE$quest_1..3
        // A form's march speed (the leadership supplies MARCH_SPEED): a march takes (distance * 140 + 3000) / speed
        // seconds, as TROOP counts it; a mine is gathered for GATHER_MS and gives GATHER_A_LEVEL of its resource a level.
        public const int MARCH_SPEED = 100;
        private const long GATHER_MS = 60000;
        private const long GATHER_A_LEVEL = 1000;
        private static readonly ResourcesType[] MINE_RESOURCES = { ResourcesType.IRON, ResourcesType.WOOD, ResourcesType.FOOD };
        private const long SPEED_UP_MS_A_SYCEE = 60000;   // QUE$...'s speedUpCostFx: one sycee a minute left
        private const int CLOCK_MS = 500;

        private readonly List<PlayerRecord> mCities = new List<PlayerRecord>();
        private readonly Dictionary<long, List<QuestDTO>> mQuests = new Dictionary<long, List<QuestDTO>>();
        // A quest -> when its stage ends (DateTime ticks; none while it stays) and how long its march takes (ms).
        private readonly Dictionary<QuestDTO, long> mStageEnds = new Dictionary<QuestDTO, long>();
        private readonly Dictionary<QuestDTO, long> mMarches = new Dictionary<QuestDTO, long>();
        private readonly Session mClock = new Session();
        private readonly Timer mTimer;

        // Pushes a body to a player (Answers.PushTo): on the asking session's connection after its answer when the
        // player is the asker, at once to the player's connections otherwise (the world's clock asks as no player).
        public Action<Session, long, object> Push;

        public World()
        {
            mTimer = new Timer(delegate { Tick(); }, null, CLOCK_MS, CLOCK_MS);
        }

        // The world's requests that the switch of Answers does not name.
        public bool Answer(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case WorldRemoteService.P_ComeBack:
                    ComeBack(session, Convert.ToInt64(args[0]), ref code);
                    return true;
                case WorldRemoteService.P_MarchSpeedUp:
                    SpeedUp(session, Convert.ToInt64(args[0]), ref code);
                    return true;
            }
            return AnswerFights(session, protocol, args, ref code, out body) || AnswerStations(session, protocol, args, ref code, out body);
        }

        // The player's part of the game data: its city's position, the homelands, its marches, its escort times.
        public void Load(PlayerRecord p, GameDTO dto)
        {
            lock (this)
            {
                int index = mCities.IndexOf(p);
                if (index < 0)
                {
                    index = mCities.Count;
                    mCities.Add(p);
                }
                dto.location = CityPos(index);
                dto.homelands = new List<HomelandDTO>();
                foreach (int[] capital in CAPITALS)
                {
                    HomelandDTO h = Blank.Of<HomelandDTO>();
                    h.nation = capital[1];
                    h.area.ltCol = capital[2] - HOMELAND_SIZE / 2;
                    h.area.ltRow = capital[3] - HOMELAND_SIZE / 2;
                    h.area.width = HOMELAND_SIZE;
                    h.area.height = HOMELAND_SIZE;
                    h.legionInfo = null;
                    dto.homelands.Add(h);
                }
                dto.questList.quests.AddRange(Quests(p.PlayerID));
                LoadStations(p, dto);
            }
        }

        // The places of the chunks asked for (chunks of width x height places from 0,0).
        public PlaceListDTO Places(int width, int height, PositionListDTO chunks)
        {
            PlaceListDTO dto = Blank.Of<PlaceListDTO>();
            lock (this)
            {
                foreach (PositionDTO chunk in chunks.values)
                {
                    for (int col = chunk.col * width; col < (chunk.col + 1) * width; col++)
                    {
                        for (int row = chunk.row * height; row < (chunk.row + 1) * height; row++)
                        {
                            PlaceDTO place = Place(col, row);
                            if (place != null)
                            {
                                dto.places.Add(place);
                            }
                        }
                    }
                }
            }
            return dto;
        }

        private PlaceDTO Place(int col, int row)
        {
            if (col < 0 || row < 0 || col >= MAP_SIZE || row >= MAP_SIZE)
            {
                return null;
            }
            PlaceDTO dto = Blank.Of<PlaceDTO>();
            dto.col = col;
            dto.row = row;
            dto.cityDestroyer = null;
            foreach (int[] capital in CAPITALS)
            {
                if (capital[2] == col && capital[3] == row)
                {
                    dto.id = capital[0];
                    dto.itemID = capital[0];
                    dto.placeType = 3; // PlaceType.CAPITAL
                    return dto;
                }
            }
            for (int i = 0; i < mCities.Count; i++)
            {
                if (CityPos(i).col == col && CityPos(i).row == row)
                {
                    PlayerRecord p = mCities[i];
                    dto.id = p.PlayerID;
                    dto.itemID = CITY_ITEM_ID;
                    dto.placeType = 2; // PlaceType.CITY
                    dto.name = p.Name;
                    dto.playerID = p.PlayerID;
                    dto.level = 1;
                    dto.cityBoom = CITY_MAX_BOOM;
                    dto.cityMaxBoom = CITY_MAX_BOOM;
                    Prosperity(dto, p);
                    return dto;
                }
            }
            if (col % MINE_EVERY == 1 && row % MINE_EVERY == 1)
            {
                dto.id = col * MAP_SIZE + row;
                dto.itemID = FIRST_MINE_ITEM_ID + (col / MINE_EVERY + row / MINE_EVERY) % MINE_KINDS;
                dto.placeType = 1; // PlaceType.MINE
                dto.level = 1 + (col + row) % MINE_LEVELS;
                dto.totalOutput = GATHER_A_LEVEL * dto.level; // what a gathering brings home (TROOP shows its part gathered)
                return dto;
            }
            return null;
        }

        // A capital as its holder stands: its lord, its guards and its occupation rank.
        public CapitalDTO Capital(int capitalID, ref int code)
        {
            int index = Array.FindIndex(CAPITALS, c => c[0] == capitalID);
            if (index < 0)
            {
                code = NO_SUCH_PLACE;
                return null;
            }
            CapitalDTO dto = Blank.Of<CapitalDTO>();
            dto.itemID = capitalID;
            dto.lord = null;
            dto.rank.rankType = CAPITAL_RANKS[index];
            dto.rank.ownRank = null;
            for (int i = 0; i < GUARDS.Length; i++)
            {
                CapitalGuardDTO guard = Blank.Of<CapitalGuardDTO>();
                guard.itemID = GUARDS[i];
                guard.shares = GUARD_SHARES[i];
                guard.troops = null;
                dto.guards.Add(guard);
            }
            lock (this)
            {
                Hold(index, dto);
                OccupyRank(index, dto.rank);
            }
            return dto;
        }

        // A capital's occupation rank: the legions holding its guards' shares, the most first (number: their shares),
        // each with its players' power.
        private void OccupyRank(int index, RankListDTO rank)
        {
            List<LegionInfoDTO> legions = new List<LegionInfoDTO>();
            Dictionary<long, int> shares = new Dictionary<long, int>();
            LegionInfoDTO[] taken = TakenGuards(index);
            for (int i = 0; i < taken.Length; i++)
            {
                if (taken[i] != null)
                {
                    int had;
                    shares.TryGetValue(taken[i].id, out had);
                    if (had == 0) legions.Add(taken[i]);
                    shares[taken[i].id] = had + GUARD_SHARES[i];
                }
            }
            legions.Sort((a, b) => shares[b.id].CompareTo(shares[a.id]));
            foreach (LegionInfoDTO legion in legions)
            {
                RankDTO item = Blank.Of<RankDTO>();
                item.field.rank = rank.itemList.Count + 1;
                item.field.legionID = legion.id;
                item.field.legionName = legion.name;
                item.field.number = shares[legion.id];
                foreach (PlayerRecord p in mCities)
                {
                    LegionInfoDTO of = LegionOf(p);
                    item.field.legionPower += of != null && of.id == legion.id ? Answers.Power(p) : 0;
                }
                rank.itemList.Add(item);
            }
            rank.rankSize = rank.itemList.Count;
            rank.maxPageNum = 1;
        }

        private List<QuestDTO> Quests(long playerID)
        {
            return Answers.ListOf(mQuests, playerID);
        }

        // A march of the form to the mine at location, in the player's first free quest slot; the quest is pushed.
        public void Mine(Session session, PositionDTO location, EmbattledDTO embattled, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (this)
            {
                PlaceDTO mine = Place(location.col, location.row);
                if (mine == null || mine.placeType != 1)
                {
                    code = NO_SUCH_PLACE;
                    return;
                }
                int slot = FreeQuestSlot(p, embattled, ref code);
                if (slot == 0)
                {
                    return;
                }
                SetOut(session, slot, QuestType.MINE, mine, embattled);
            }
        }

        // The player's first free quest slot for a march of the form; 0 (code set) with no fighter or no free slot.
        private int FreeQuestSlot(PlayerRecord p, EmbattledDTO embattled, ref int code)
        {
            if (embattled == null || embattled.indexes == null || embattled.indexes.Count == 0)
            {
                code = NO_FIGHTER;
                return 0;
            }
            List<QuestDTO> quests = Quests(p.PlayerID);
            int slot = Array.Find(QUEST_SLOTS, id => !quests.Exists(q => q.id == id));
            if (slot == 0)
            {
                code = NO_FREE_QUEST;
            }
            lock (p.Soldiers)
            {
                foreach (KeyValuePair<int, long> soldier in p.Soldiers)
                {
                    if (slot != 0 && embattled.indexes.FindAll(i => i.fighter == soldier.Key).Sum(i => (long)i.number) > soldier.Value)
                    {
                        code = Answers.NOT_ENOUGH;  // the city has not so many soldiers (others are marching)
                        slot = 0;
                    }
                }
            }
            return slot;
        }

        // A march's soldiers leave the city (sign -1) or are home again (1), pushed to its player.
        private void MoveSoldiers(Session session, long playerID, TroopsThumbDTO troops, int sign)
        {
            PlayerRecord p = mCities.Find(c => c.PlayerID == playerID);
            lock (p.Soldiers)
            {
                foreach (FighterThumbDTO f in troops.form.indexes)
                {
                    long number;
                    if (p.Soldiers.TryGetValue(f.itemID, out number))
                    {
                        p.Soldiers[f.itemID] = number + sign * f.number;
                        Push(session, playerID, Answers.Soldier(f.itemID, p.Soldiers[f.itemID]));
                    }
                }
            }
        }

        // A march of the form from the player's city to target in the quest slot: kept, going, pushed to its player.
        private QuestDTO SetOut(Session session, int slot, QuestType type, PlaceDTO target, EmbattledDTO embattled)
        {
            PlayerRecord p = session.Player;
            QuestDTO quest = Blank.Of<QuestDTO>();
            quest.id = slot;
            quest.playerID = p.PlayerID;
            quest.taskType = (int)type;
            quest.target = target;
            quest.troops = Troops(p, embattled);
            MoveSoldiers(session, p.PlayerID, quest.troops, -1);
            mMarches[quest] = March(mCities.IndexOf(p), target.col, target.row);
            Stage(quest, QuestState.GO_TO, mMarches[quest]);
            Quests(p.PlayerID).Add(quest);
            Push(session, p.PlayerID, quest);
            return quest;
        }

        // How long a march from the city at index to col,row takes (ms).
        private long March(int cityIndex, int col, int row)
        {
            double dx = CityPos(cityIndex).col - col;
            double dy = CityPos(cityIndex).row - row;
            return (long)((Math.Sqrt(dx * dx + dy * dy) * 140d + 3000d) / MARCH_SPEED * 1000d);
        }

        private void Stage(QuestDTO quest, QuestState state, long duration)
        {
            quest.state = (int)state;
            quest.trigger = Trigger(duration);
            mStageEnds[quest] = DateTime.Now.Ticks + duration * TimeSpan.TicksPerMillisecond;
        }

        // The world's clock: each quest whose stage has ended goes on to its next, pushed to its player.
        private void Tick()
        {
            List<QuestDTO> ended = new List<QuestDTO>();
            lock (this)
            {
                long now = DateTime.Now.Ticks;
                foreach (KeyValuePair<QuestDTO, long> e in mStageEnds)
                {
                    if (e.Value <= now)
                    {
                        ended.Add(e.Key);
                    }
                }
                foreach (QuestDTO quest in ended)
                {
                    Next(mClock, quest);
                }
                WarClock();
            }
        }

        // A quest's next stage: at the mine it gathers, gathered it comes back, back home it is finished (and a mine's
        // resource gathered is the player's).
        private void Next(Session session, QuestDTO quest)
        {
            PlayerRecord p = mCities.Find(c => c.PlayerID == quest.playerID);
            switch ((QuestState)quest.state)
            {
                case QuestState.GO_TO:
                    if (Arrive(session, quest)) break;
                    Stage(quest, QuestState.EXECUTE, GATHER_MS);
                    break;
                case QuestState.EXECUTE:
                    Stage(quest, QuestState.COME_BACK, mMarches[quest]);
                    break;
                default:
                    quest.state = (int)QuestState.FINISH;
                    mStageEnds.Remove(quest);
                    mMarches.Remove(quest);
                    Quests(quest.playerID).Remove(quest);
                    MoveSoldiers(session, quest.playerID, quest.troops, 1);
                    if (quest.taskType == (int)QuestType.MINE && quest.target.itemID != 0)
                    {
                        ResourcesType gathered = MINE_RESOURCES[quest.target.itemID - FIRST_MINE_ITEM_ID];
                        Push(session, quest.playerID, Answers.AlterResource(p, gathered, quest.target.totalOutput));
                    }
                    break;
            }
            Push(session, quest.playerID, quest);
        }

        private QuestDTO Quest(Session session, long questID, ref int code)
        {
            QuestDTO quest = Quests(session.Player.PlayerID).Find(q => q.id == questID);
            if (quest == null)
            {
                code = NO_SUCH_QUEST;
            }
            return quest;
        }

        // The troop turns back from its march or its work: it comes back as long as its march takes.
        private void ComeBack(Session session, long questID, ref int code)
        {
            lock (this)
            {
                QuestDTO quest = Quest(session, questID, ref code);
                if (quest == null || quest.state == (int)QuestState.COME_BACK)
                {
                    code = NO_SUCH_QUEST;
                    return;
                }
                if (quest.taskType == (int)QuestType.MINE)
                {
                    // it brings the part gathered so far (none on its way there)
                    long left = Math.Max(0, (mStageEnds[quest] - DateTime.Now.Ticks) / TimeSpan.TicksPerMillisecond);
                    quest.target.totalOutput = quest.state == (int)QuestState.EXECUTE ? quest.target.totalOutput * (GATHER_MS - left) / GATHER_MS : 0;
                }
                Stage(quest, QuestState.COME_BACK, mMarches[quest]);
                Push(session, quest.playerID, quest);
                Left(session, quest);
            }
        }

        // A march (going or coming back) ends now for a sycee a minute it had left.
        private void SpeedUp(Session session, long questID, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (this)
            {
                QuestDTO quest = Quest(session, questID, ref code);
                if (quest == null || quest.state == (int)QuestState.EXECUTE)
                {
                    code = NO_SUCH_QUEST;
                    return;
                }
                long left = Math.Max(0, (mStageEnds[quest] - DateTime.Now.Ticks) / TimeSpan.TicksPerMillisecond);
                long cost = (left + SPEED_UP_MS_A_SYCEE - 1) / SPEED_UP_MS_A_SYCEE;
                if (p.Resources[(int)ResourcesType.SYCEE] < cost)
                {
                    code = Answers.NOT_ENOUGH;
                    return;
                }
                Push(session, p.PlayerID, Answers.AlterResource(p, ResourcesType.SYCEE, -cost));
                Next(session, quest);
            }
        }

        internal static TroopsThumbDTO Troops(PlayerRecord p, EmbattledDTO embattled)
        {
            TroopsThumbDTO troops = Blank.Of<TroopsThumbDTO>();
            troops.name = p.Name;
            troops.level = p.Level;
            foreach (FormIndexDTO i in embattled.indexes)
            {
                FighterThumbDTO f = Blank.Of<FighterThumbDTO>();
                f.index = i.index;
                f.itemID = i.fighter;
                f.number = i.number;
                f.maxNumber = i.number;
                troops.form.indexes.Add(f);
                troops.form.number += i.number;
            }
            troops.form.maxNumber = troops.form.number;
            troops.power = Answers.FormPower(p, embattled);
            return troops;
        }

        internal static TimeTriggerDTO Trigger(long remain, long duration)
        {
            TimeTriggerDTO t = Blank.Of<TimeTriggerDTO>();
            t.remain = remain;
            t.endRemain = remain;
            t.duration = duration;
            t.totalDuration = duration;
            return t;
        }

        private static TimeTriggerDTO Trigger(long duration)
        {
            return Trigger(duration, duration);
        }

        private static PositionDTO Position(int col, int row)
        {
            PositionDTO dto = Blank.Of<PositionDTO>();
            dto.col = col;
            dto.row = row;
            return dto;
        }
    }
}
