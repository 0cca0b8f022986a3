// Stand-in for the game's server: a city's prosperity (its place's cityBoom) and its ruin. A robbery that arrives
// (WorldFights.cs) costs the robbed city ROB_BOOM of its prosperity (the stand-in's BOOM_COST: no item model gives
// one), shown in the battle report as the defender's cost; a city whose prosperity falls below the client's
// PLAYER_PROSPERITY_RUIN_PERCENT of its most is ruined by that robber, who stays its ruiner (the place's cityDestroyer:
// the map's RuinFlag opens RUINER_INFO on it). Prosperity does not come back on its own.
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;

namespace GameServer
{
    public partial class World
    {
        private const long ROB_BOOM = 250;
        private const long RUIN_PERCENT = 30;       // values.txt PLAYER_PROSPERITY_RUIN_PERCENT
        private const int BOOM_ITEM_ID = 1104000068; // RES$boom
        // player ID -> its city's prosperity taken by robberies; -> the robber who ruined it
        private readonly Dictionary<long, long> mBoomTaken = new Dictionary<long, long>();
        private readonly Dictionary<long, PlayerRecord> mRuiners = new Dictionary<long, PlayerRecord>();

        // The city place of a player as robberies left it: its prosperity and its ruiner (none while not ruined).
        private void Prosperity(PlaceDTO city, PlayerRecord p)
        {
            long taken;
            city.cityBoom = CITY_MAX_BOOM - (mBoomTaken.TryGetValue(p.PlayerID, out taken) ? taken : 0);
            PlayerRecord ruiner;
            if (mRuiners.TryGetValue(p.PlayerID, out ruiner))
            {
                city.cityDestroyer = Answers.RoleDTO(ruiner);
                city.cityDestroyer.head = ruiner.Head;
                LegionInfoDTO legion = LegionOf(ruiner);
                city.cityDestroyer.legion = legion ?? city.cityDestroyer.legion;
            }
        }

        // A robbery arrived: the robbed city's prosperity it cost (the report's defend cost); below the ruin percent the
        // robber ruins it. The report's robbed place shows the prosperity left.
        private void TakeProsperity(PlayerRecord robber, PlayerRecord robbed, TextBattleResultDTO battle, TextWorldBattleRecordDTO record)
        {
            long taken;
            mBoomTaken.TryGetValue(robbed.PlayerID, out taken);
            long cost = System.Math.Min(ROB_BOOM, CITY_MAX_BOOM - taken);
            mBoomTaken[robbed.PlayerID] = taken + cost;
            battle.defendCosts.stuffs.Add(Stuff(BOOM_ITEM_ID, cost));
            record.defendPlace.boom = CITY_MAX_BOOM - taken - cost;
            if ((CITY_MAX_BOOM - taken - cost) * 100 < RUIN_PERCENT * CITY_MAX_BOOM && !mRuiners.ContainsKey(robbed.PlayerID))
            {
                mRuiners[robbed.PlayerID] = robber;
            }
        }
    }
}
