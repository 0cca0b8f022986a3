// Stand-in for the game's server: the ranking activities. The open-server activities run from the stand-in's start
// (its opening) for OS_DAYS days (ASW$time_limited_main, OSRANK's switch); day one's rank is the power rank
// (ASW$os_player_power_rank, for that day), of the created players: once that day is over, a player holding one of its
// first OS_RANK_PLACES places gains that place's award (RAW$os_power_n) once. Day one's target mission
// MIS$time_limited_1 (Missions.cs moves it) is one of the player's missions. The period's consume rank
// (ACT$consume_rank, ACTIVITY_PERIOD's tab, its list ACTIVITY_POP_RANK) ranks the players by the gold they have spent
// since the stand-in started; a player holding one of its PERIOD_RANK_AWARDS places gains that place's award once.
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;

namespace GameServer
{
    public partial class Answers
    {
        private const long DAY_MS = 24L * 3600 * 1000;
        private const int OS_DAYS = 7;
        private const int TIME_LIMITED_SWITCH_ID = 1098000001;      // ASW$time_limited_main
        private const int OS_POWER_RANK_SWITCH_ID = 1098000002;     // ASW$os_player_power_rank
        private const int TIME_LIMITED_MISSION_ID = 1082000201;     // MIS$time_limited_1: 将官府升到2级
        private const int OS_RANK_PLACES = 10;                      // OSRANK_LIST_COUNT
        // { last rank of the place, RAW$os_power_n's itemID, its gold } for day one's power rank.
        private static readonly int[][] OS_RANK_AWARDS =
        {
            new[] { 1, 1122000001, 200 }, new[] { 2, 1122000002, 100 }, new[] { OS_RANK_PLACES, 1122000003, 50 },
        };
        // ACT$consume_rank's periodActivityID; its places' awards (the n-th for rank n): { award itemID, gold }.
        private const int CONSUME_RANK_ACTIVITY_ID = 1;
        private static readonly int[][] PERIOD_RANK_AWARDS = { new[] { 1, 300 }, new[] { 2, 200 }, new[] { 3, 100 } };

        // The opening (ms, server time): when the stand-in started.
        private readonly long mOpenedAt = DateTime.Now.GetTime();
        // The players who gained day one's rank award, the period rank's award.
        private readonly HashSet<long> mOSRankAwarded = new HashSet<long>();
        private readonly HashSet<long> mPeriodRankAwarded = new HashSet<long>();

        private bool AnswerRankActivities(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            PlayerRecord p = session.Player;
            body = null;
            lock (mLegions)
            {
                switch (protocol)
                {
                    case PlayerRemoteService.P_GetActivitySwitches:
                        body = ActivitySwitches();
                        return true;
                    case OSActivityRemoteService.P_GetOSActivityInfo:
                        body = OSRankDay(p);
                        return true;
                    case OSActivityRemoteService.P_GainRankAward:
                        GainOSRankAward(session, Convert.ToInt32(args[0]), ref code);
                        return true;
                    case RankRemoteService.P_GetActivityRankList:
                        body = ConsumeRank(p, Convert.ToInt32(args[1]), Convert.ToInt32(args[2]));
                        return true;
                    case RankRemoteService.P_GetActivityRankListAward:
                        body = ConsumeRankAwards();
                        return true;
                    case RankRemoteService.P_GainActivityRankReward:
                        GainConsumeRankAward(session, Convert.ToInt32(args[1]), ref code);
                        return true;
                }
            }
            return false;
        }

        // The switches the client keeps: the open-server activities' and day one's power rank's.
        private ActivitySwitchListDTO ActivitySwitches()
        {
            ActivitySwitchListDTO dto = Blank.Of<ActivitySwitchListDTO>();
            dto.swithesList.Add(Switch(TIME_LIMITED_SWITCH_ID, (int)ActivitySwitchType.TIME_LIMITED_MAIN, OS_DAYS));
            dto.swithesList.Add(Switch(OS_POWER_RANK_SWITCH_ID, (int)ActivitySwitchType.OS_PLAYER_POWER_RANK, 1));
            return dto;
        }

        private ActivitySwitchDTO Switch(int itemID, int type, int days)
        {
            ActivitySwitchDTO s = Blank.Of<ActivitySwitchDTO>();
            s.itemID = itemID;
            s.switchesTypeID = type;
            s.onTime = mOpenedAt;
            s.offTime = mOpenedAt + days * DAY_MS;
            return s;
        }

        // OSRANK's day: day one's power rank (the only day with a rank), each of its places with its award.
        private OSActivityDayDTO OSRankDay(PlayerRecord p)
        {
            OSActivityDayDTO dto = Blank.Of<OSActivityDayDTO>();
            dto.rankList = RankList(p, (int)SGRankType.PLAYER_POWER_RANK, 1, OS_RANK_PLACES);
            foreach (RankDTO item in dto.rankList.itemList)
            {
                item.field.awardItemID = Array.Find(OS_RANK_AWARDS, a => item.field.rank <= a[0])[1];
            }
            int[] mine = OSRankAwardOf(p, dto.rankList);
            dto.gainedRankAward = mOSRankAwarded.Contains(p.PlayerID);
            dto.canGainRankAward = mine != null && !dto.gainedRankAward;
            return dto;
        }

        // The award of the player's place on day one's power rank, once the day is over; null while it goes on or for
        // a player off its places.
        private int[] OSRankAwardOf(PlayerRecord p, RankListDTO rank)
        {
            if (DateTime.Now.GetTime() <= mOpenedAt + DAY_MS || rank.ownRank.emptyItem || rank.ownRank.field.rank > OS_RANK_PLACES)
            {
                return null;
            }
            return Array.Find(OS_RANK_AWARDS, a => rank.ownRank.field.rank <= a[0]);
        }

        private void GainOSRankAward(Session session, int awardID, ref int code)
        {
            PlayerRecord p = session.Player;
            int[] mine = OSRankAwardOf(p, RankList(p, (int)SGRankType.PLAYER_POWER_RANK, 1, OS_RANK_PLACES));
            if (mine == null || mine[1] != awardID || !mOSRankAwarded.Add(p.PlayerID))
            {
                code = NOT_GAINABLE;
                return;
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.GOLD, mine[2]));
        }

        // The period's consume rank: the players who spent gold, the most first (its own rank: the player's).
        private ActivityRankListDTO ConsumeRank(PlayerRecord p, int pageNum, int pageSize)
        {
            List<PlayerRecord> players;
            lock (mPlayers)
            {
                players = mPlayers.Values.Where(x => x.Created && x.GoldConsumed > 0).OrderByDescending(x => x.GoldConsumed)
                    .ThenBy(x => x.PlayerID).ToList();
            }
            ActivityRankListDTO dto = Blank.Of<ActivityRankListDTO>();
            RankListDTO rank = dto.rankList;
            rank.rankType = (int)SGRankType.CYCLE_COUNT_CONSUME_RANK;
            rank.rankSize = players.Count;
            pageSize = Math.Max(1, pageSize);
            rank.maxPageNum = (players.Count + pageSize - 1) / pageSize;
            rank.ownRank.emptyItem = true;
            for (int i = 0; i < players.Count; i++)
            {
                RankDTO item = PlayerRankDTO(players[i], SGRankType.CYCLE_COUNT_CONSUME_RANK, i + 1);
                item.field.number = players[i].GoldConsumed;
                if (i >= (Math.Max(1, pageNum) - 1) * pageSize && i < Math.Max(1, pageNum) * pageSize)
                {
                    rank.itemList.Add(item);
                }
                if (players[i] == p)
                {
                    rank.ownRank = item;
                }
            }
            dto.gainedRankAward = mPeriodRankAwarded.Contains(p.PlayerID);
            dto.canGainRankAward = !rank.ownRank.emptyItem && rank.ownRank.field.rank <= PERIOD_RANK_AWARDS.Length;
            return dto;
        }

        private static ActivityRankAwardListDTO ConsumeRankAwards()
        {
            ActivityRankAwardListDTO dto = Blank.Of<ActivityRankAwardListDTO>();
            foreach (int[] place in PERIOD_RANK_AWARDS)
            {
                ActivityRankAwardDTO a = Blank.Of<ActivityRankAwardDTO>();
                a.itemID = place[0];
                AwardDTO gold = Blank.Of<AwardDTO>();
                gold.itemID = GOLD_ITEM_ID;
                gold.itemType = (int)SGItemType.RESOURCES;
                gold.number = place[1];
                a.award.awardList.Add(gold);
                dto.awardList.Add(a);
            }
            return dto;
        }

        // The award of the player's place (the n-th for rank n), once.
        private void GainConsumeRankAward(Session session, int awardID, ref int code)
        {
            PlayerRecord p = session.Player;
            ActivityRankListDTO rank = ConsumeRank(p, 1, 1);
            if (!rank.canGainRankAward || rank.gainedRankAward || PERIOD_RANK_AWARDS[rank.rankList.ownRank.field.rank - 1][0] != awardID)
            {
                code = NOT_GAINABLE;
                return;
            }
            mPeriodRankAwarded.Add(p.PlayerID);
            session.Pushes.Add(AlterResource(p, ResourcesType.GOLD, PERIOD_RANK_AWARDS[awardID - 1][1]));
        }
    }
}
