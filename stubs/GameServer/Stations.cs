// Stand-in for the game's server: stationing troops at another player's city or at a capital, relocating a city,
// scouting a capital and a legion's capital raided by another legion (WorldRemoteService's CityStation, CapitalStation
// and their lists, Relocate, ReconnoitreCapital, GetCapitalRaided). A station marches like a mine's (World.cs) and, arrived,
// stays (EXECUTE, no end) until called back by its player or sent back by the city's player or the capital's lord; a
// station at a city of the same legion (for energy, as CIT$city's WORLD_CITY_STATION_SEND_NORMAL costs) is pushed to
// the city's player too (its CITY_STATION list), who sets it stationed or standing by; a station at a capital its legion
// holds (CapitalWar.cs) is listed with the capital's others (CAPITAL_STATION_LIST), its lord ordering them, and guards
// the capital (the guards another legion's player scouts and raids). A raid of a capital a legion holds is pushed to the
// legion's players (BeRaidCapitalDTO, the raid's march: CAPITAL_ATTACKED) until it arrives or turns back; the holder of a
// capital changed is pushed to every player (HomelandDTO). A city relocates to a free place for sycee or a migration goods.
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;

namespace GameServer
{
    public partial class World
    {
        private const long STATION_ENERGY = 1;     // CIT$city's WORLD_CITY_STATION_SEND_NORMAL
        private const long CAPITAL_DETECT_ENERGY = 1;  // CGU$...'s WORLD_CAPITAL_RECONNOITRE_NORMAL
        private const long RELOCATE_SYCEE = 100;   // CIT$city's WORLD_CITY_RELOCATE
        private const int RELOCATE_BY_GOODS = 1;   // the client's relocateTypeID: 1 a migration goods, 2 sycee
        private const int MIGRATION_GOODS = 1055170001; // GOO$migration

        // player ID -> its city's position once relocated
        private readonly Dictionary<long, PositionDTO> mRelocated = new Dictionary<long, PositionDTO>();
        // capital item ID -> the stations there, in the lord's order
        private readonly Dictionary<int, List<QuestDTO>> mStationsAt = new Dictionary<int, List<QuestDTO>>();
        // a raid of a capital a legion holds -> the legion's players it was pushed to
        private readonly Dictionary<QuestDTO, List<long>> mRaidWatchers = new Dictionary<QuestDTO, List<long>>();

        // Takes goods from the asking player, pushing the change (Answers: Goods.cs); false when it has too few.
        public Func<Session, int, int, bool> TakeGoods;

        private bool AnswerStations(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            lock (this)
            {
                switch (protocol)
                {
                    case WorldRemoteService.P_CityStation:
                        CityStation(session, Convert.ToInt64(args[0]), (EmbattledDTO)args[2], ref code);
                        return true;
                    case WorldRemoteService.P_UpdateCityStation:
                        SetStation(session, Convert.ToInt64(args[0]), Convert.ToInt64(args[1]), (bool)args[2], ref code);
                        return true;
                    case WorldRemoteService.P_RejectCityStation:
                        SendBack(session, Convert.ToInt64(args[0]), Convert.ToInt64(args[1]), ref code);
                        return true;
                    case WorldRemoteService.P_CapitalStation:
                        CapitalStation(session, Convert.ToInt32(args[0]), (EmbattledDTO)args[1], ref code);
                        return true;
                    case WorldRemoteService.P_GetCapitalStation:
                        body = CapitalStations(session.Player, Convert.ToInt32(args[0]));
                        return true;
                    case WorldRemoteService.P_UpdateCapitalStation:
                        SetStation(session, Convert.ToInt64(args[1]), Convert.ToInt64(args[2]), (bool)args[3], ref code);
                        return true;
                    case WorldRemoteService.P_RejectCapitalStation:
                        SendBack(session, Convert.ToInt64(args[1]), Convert.ToInt64(args[2]), ref code);
                        return true;
                    case WorldRemoteService.P_OrderCapitalStation:
                        Order(session.Player, Convert.ToInt32(args[0]), (StationSettingListDTO)args[1], ref code);
                        return true;
                    case WorldRemoteService.P_GetCapitalRaided:
                        body = Raids(Convert.ToInt32(args[0]));
                        return true;
                    case WorldRemoteService.P_ReconnoitreCapital:
                        body = DetectCapital(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[2]), ref code);
                        return true;
                    case WorldRemoteService.P_Relocate:
                        Relocate(session, (PositionDTO)args[0], Convert.ToInt32(args[1]), ref code);
                        return true;
                }
            }
            return false;
        }

        // Where the city at index lies: in the row of cities, or where it relocated.
        private PositionDTO CityPos(int index)
        {
            PositionDTO at;
            if (mRelocated.TryGetValue(mCities[index].PlayerID, out at))
            {
                return at;
            }
            return Position(FIRST_CITY_COL + index * CITY_GAP, CITY_ROW);
        }

        // The player's part of the game data the stations make: the stations at its city, the raids of its legion's
        // capitals, the homelands' holders.
        private void LoadStations(PlayerRecord p, GameDTO dto)
        {
            foreach (List<QuestDTO> quests in mQuests.Values)
            {
                dto.stationList.quests.AddRange(quests.FindAll(q => q.taskType == (int)QuestType.CITY_STATION && q.target.playerID == p.PlayerID
                    && q.state != (int)QuestState.COME_BACK));
            }
            foreach (KeyValuePair<QuestDTO, List<long>> raid in mRaidWatchers)
            {
                if (raid.Value.Contains(p.PlayerID))
                {
                    dto.beRaidCapitals.Add((int)raid.Key.target.itemID);
                }
            }
            for (int i = 0; i < CAPITALS.Length; i++)
            {
                int shares;
                dto.homelands[i].legionInfo = Holder(i, out shares);
            }
        }

        // A march of the form to station at the city of a player of the same legion, pushed to both.
        private void CityStation(Session session, long cityID, EmbattledDTO embattled, ref int code)
        {
            PlayerRecord p = session.Player;
            PlaceDTO city = CityOf(cityID);
            PlayerRecord host = mCities.Find(c => c.PlayerID == cityID);
            if (city == null || cityID == p.PlayerID)
            {
                code = NO_SUCH_PLACE;
                return;
            }
            if (LegionOf(p) == null || LegionOf(host) == null || LegionOf(p).id != LegionOf(host).id)
            {
                code = Answers.NOT_IN_LEGION;
                return;
            }
            int slot = FreeQuestSlot(p, embattled, ref code);
            if (slot == 0 || !Spend(session, STATION_ENERGY, ref code))
            {
                return;
            }
            QuestDTO quest = SetOut(session, slot, QuestType.CITY_STATION, city, embattled);
            quest.station = true;
            Push(session, cityID, quest);
        }

        // A march of the form to station at a capital the player's legion holds.
        private void CapitalStation(Session session, int capitalID, EmbattledDTO embattled, ref int code)
        {
            PlayerRecord p = session.Player;
            int index = Array.FindIndex(CAPITALS, c => c[0] == capitalID);
            int shares;
            LegionInfoDTO holder = index < 0 ? null : Holder(index, out shares);
            if (LegionOf(p) == null)
            {
                code = Answers.NOT_IN_LEGION;
                return;
            }
            if (holder == null || holder.id != LegionOf(p).id)
            {
                code = NO_SUCH_PLACE;
                return;
            }
            int slot = FreeQuestSlot(p, embattled, ref code);
            if (slot == 0)
            {
                return;
            }
            QuestDTO quest = SetOut(session, slot, QuestType.CAPITAL_STATION, Place(CAPITALS[index][2], CAPITALS[index][3]), embattled);
            quest.station = true;
            Answers.ListOf(mStationsAt, capitalID).Add(quest);
        }

        // A station arrived: it stays there, pushed to the city's player (true); any other march goes on as before.
        private bool Stationed(Session session, QuestDTO quest)
        {
            if (quest.taskType != (int)QuestType.CITY_STATION && quest.taskType != (int)QuestType.CAPITAL_STATION)
            {
                return false;
            }
            quest.state = (int)QuestState.EXECUTE;
            quest.trigger = null;
            mStageEnds.Remove(quest);
            if (quest.taskType == (int)QuestType.CITY_STATION)
            {
                Push(session, quest.target.playerID, quest);
            }
            return true;
        }

        // A station of the player's city or of the capital the player is lord of (or the player's own), by its player and id.
        private QuestDTO StationOf(PlayerRecord p, long playerID, long stationID, ref int code)
        {
            QuestDTO quest = Quests(playerID).Find(q => q.id == stationID && q.state != (int)QuestState.COME_BACK
                && (q.taskType == (int)QuestType.CITY_STATION || q.taskType == (int)QuestType.CAPITAL_STATION));
            if (quest != null && (playerID == p.PlayerID || quest.target.playerID == p.PlayerID || LordOf(quest.target) == p))
            {
                return quest;
            }
            code = NO_SUCH_QUEST;
            return null;
        }

        private PlayerRecord LordOf(PlaceDTO place)
        {
            int index = Array.FindIndex(CAPITALS, c => c[0] == place.itemID);
            PlayerRecord lord;
            return place.placeType == 3 && mLords.TryGetValue(index, out lord) ? lord : null;
        }

        // A station set stationed (defending) or standing by, pushed to its player and the city's.
        private void SetStation(Session session, long playerID, long stationID, bool station, ref int code)
        {
            QuestDTO quest = StationOf(session.Player, playerID, stationID, ref code);
            if (quest == null)
            {
                return;
            }
            quest.station = station;
            Push(session, playerID, quest);
            Lord(session, quest);
            if (quest.taskType == (int)QuestType.CITY_STATION)
            {
                Push(session, quest.target.playerID, quest);
            }
        }

        // The capital's lord changing another's station sees the change in its list (CAPITAL_STATION_LIST).
        private void Lord(Session session, QuestDTO quest)
        {
            if (quest.taskType == (int)QuestType.CAPITAL_STATION && session.Player.PlayerID != quest.playerID)
            {
                Push(session, session.Player.PlayerID, quest);
            }
        }

        // A station sent back by the city's player or the capital's lord: it comes back as long as its march takes.
        private void SendBack(Session session, long playerID, long stationID, ref int code)
        {
            QuestDTO quest = StationOf(session.Player, playerID, stationID, ref code);
            if (quest == null)
            {
                return;
            }
            Stage(quest, QuestState.COME_BACK, mMarches[quest]);
            Push(session, playerID, quest);
            Lord(session, quest);
            Left(session, quest);
        }

        // A march turned back or arrived leaves the place's lists: the city's player's, the capital's stations, or the
        // raided legion's players'.
        private void Left(Session session, QuestDTO quest)
        {
            if (quest.taskType == (int)QuestType.CITY_STATION)
            {
                Push(session, quest.target.playerID, Removed(quest));
            }
            if (quest.taskType == (int)QuestType.CAPITAL_STATION)
            {
                Answers.ListOf(mStationsAt, (int)quest.target.itemID).Remove(quest);
            }
            List<long> watchers;
            if (mRaidWatchers.TryGetValue(quest, out watchers))
            {
                mRaidWatchers.Remove(quest);
                foreach (long id in watchers)
                {
                    Push(session, id, Removed(quest));
                    Push(session, id, BeRaid((int)quest.target.itemID, false));
                }
            }
        }

        private static RemoveQuestDTO Removed(QuestDTO quest)
        {
            RemoveQuestDTO gone = Blank.Of<RemoveQuestDTO>();
            gone.id = quest.id;
            gone.playerID = quest.playerID;
            gone.taskType = quest.taskType;
            return gone;
        }

        private static BeRaidCapitalDTO BeRaid(int capitalID, bool beRaid)
        {
            BeRaidCapitalDTO dto = Blank.Of<BeRaidCapitalDTO>();
            dto.itemID = capitalID;
            dto.beRaid = beRaid;
            return dto;
        }

        // The stations at a capital in their order; the lord may order and send them back (adjust).
        private QuestListDTO CapitalStations(PlayerRecord p, int capitalID)
        {
            QuestListDTO dto = Blank.Of<QuestListDTO>();
            dto.capital = true;
            dto.quests.AddRange(Answers.ListOf(mStationsAt, capitalID));
            int index = Array.FindIndex(CAPITALS, c => c[0] == capitalID);
            PlayerRecord lord;
            dto.adjust = mLords.TryGetValue(index, out lord) && lord == p;
            return dto;
        }

        // The lord's order of a capital's stations, each stationed or standing by as it says.
        private void Order(PlayerRecord p, int capitalID, StationSettingListDTO settings, ref int code)
        {
            List<QuestDTO> stations = Answers.ListOf(mStationsAt, capitalID);
            if (!CapitalStations(p, capitalID).adjust)
            {
                code = NO_SUCH_PLACE;
                return;
            }
            List<QuestDTO> ordered = new List<QuestDTO>();
            foreach (StationSettingDTO s in settings.settings)
            {
                QuestDTO quest = stations.Find(q => q.playerID == s.playerID && q.id == s.id);
                if (quest != null && !ordered.Contains(quest))
                {
                    quest.station = s.station;
                    ordered.Add(quest);
                }
            }
            ordered.AddRange(stations.FindAll(q => !ordered.Contains(q)));
            stations.Clear();
            stations.AddRange(ordered);
        }

        // A held capital's guards: the stations there, in their order (a raider's first target).
        private void StationGuards(int index, CapitalDTO dto)
        {
            foreach (QuestDTO quest in Answers.ListOf(mStationsAt, CAPITALS[index][0]))
            {
                if (quest.state == (int)QuestState.EXECUTE)
                {
                    CapitalGuardDTO guard = Blank.Of<CapitalGuardDTO>();
                    guard.itemID = GUARDS[0];
                    guard.troops = quest.troops;
                    dto.guards.Insert(0, guard);
                }
            }
        }

        // A raid setting out for a capital another legion holds: pushed to that legion's players.
        private void Raiding(Session session, int index, QuestDTO quest)
        {
            int shares;
            LegionInfoDTO holder = Holder(index, out shares);
            if (holder == null || holder.id == LegionOf(session.Player).id)
            {
                return;
            }
            List<long> watchers = mCities.FindAll(c => LegionOf(c) != null && LegionOf(c).id == holder.id).ConvertAll(c => c.PlayerID);
            mRaidWatchers[quest] = watchers;
            foreach (long id in watchers)
            {
                Push(session, id, quest);
                Push(session, id, BeRaid(CAPITALS[index][0], true));
            }
        }

        // A raid arrived (Raided takes the guard): the raided legion's players learn it is over; when the capital's
        // holder changed, the former holder's stations come back and every player learns the new holder.
        private void RaidArrived(Session session, QuestDTO quest)
        {
            int index = Array.FindIndex(CAPITALS, c => c[0] == quest.target.itemID);
            int shares;
            LegionInfoDTO before = Holder(index, out shares);
            Raided(quest);
            Left(session, quest);
            LegionInfoDTO after = Holder(index, out shares);
            if (after != null && (before == null || before.id != after.id))
            {
                // the former holder's stations, beaten, come back
                foreach (QuestDTO station in Answers.ListOf(mStationsAt, CAPITALS[index][0]).ToArray())
                {
                    Stage(station, QuestState.COME_BACK, mMarches[station]);
                    Push(session, station.playerID, station);
                    Left(session, station);
                }
                HomelandDTO h = Blank.Of<HomelandDTO>();
                h.nation = CAPITALS[index][1];
                h.area.ltCol = CAPITALS[index][2] - HOMELAND_SIZE / 2;
                h.area.ltRow = CAPITALS[index][3] - HOMELAND_SIZE / 2;
                h.area.width = HOMELAND_SIZE;
                h.area.height = HOMELAND_SIZE;
                h.legionInfo = after;
                foreach (PlayerRecord p in mCities)
                {
                    Push(session, p.PlayerID, h);
                }
            }
        }

        // The raids going to a capital (CAPITAL_ATTACKED's list).
        private QuestListDTO Raids(int capitalID)
        {
            QuestListDTO dto = Blank.Of<QuestListDTO>();
            foreach (QuestDTO quest in mRaidWatchers.Keys)
            {
                if (quest.target.itemID == capitalID)
                {
                    dto.quests.Add(quest);
                }
            }
            return dto;
        }

        // The scout's report of a capital's guard (an NPC's troop or a station's), kept in the player's mails.
        private MailDTO DetectCapital(Session session, int capitalID, int guardID, ref int code)
        {
            int dummy = 0;
            CapitalDTO capital = Capital(capitalID, ref dummy);
            CapitalGuardDTO guard = capital == null ? null : capital.guards.Find(g => g.itemID == guardID);
            if (guard == null)
            {
                code = NO_SUCH_PLACE;
                return null;
            }
            if (!Spend(session, CAPITAL_DETECT_ENERGY, ref code))
            {
                return null;
            }
            int index = Array.FindIndex(CAPITALS, c => c[0] == capitalID);
            TextReconnoitreReportDTO report = Blank.Of<TextReconnoitreReportDTO>();
            report.place = TextPlace(Place(CAPITALS[index][2], CAPITALS[index][3]));
            report.reconnoitreTime = DateTime.Now.GetTime();
            report.troopsThumb = guard.troops;
            int shares;
            report.place.legionInfo = Holder(index, out shares);   // a held capital's report names its legion and lord
            report.place.occupantName = report.place.legionInfo == null ? null : mLords[index].Name;
            TextAttributeDTO attribute = Blank.Of<TextAttributeDTO>();
            attribute.key = (int)TextParamAttribute.RECONNOITRE_REPORT;
            attribute.reconnoitreReport = report;
            MailDTO mail = Report(session.Player, DETECT_TEXT, attribute);
            Mail(session.Player.PlayerID, mail);
            return mail;
        }

        // The player's city moves to a free place of the map (for a migration goods or sycee), pushed to it.
        private void Relocate(Session session, PositionDTO location, int relocateTypeID, ref int code)
        {
            PlayerRecord p = session.Player;
            int index = mCities.IndexOf(p);
            if (index < 0 || Place(location.col, location.row) != null || location.col < 0 || location.row < 0
                || location.col >= MAP_SIZE || location.row >= MAP_SIZE)
            {
                code = NO_SUCH_PLACE;
                return;
            }
            if (relocateTypeID == RELOCATE_BY_GOODS)
            {
                if (!TakeGoods(session, MIGRATION_GOODS, 1))
                {
                    code = Answers.NOT_ENOUGH;
                    return;
                }
            }
            else if (p.Resources[(int)ResourcesType.SYCEE] < RELOCATE_SYCEE)
            {
                code = Answers.NOT_ENOUGH;
                return;
            }
            else
            {
                Push(session, p.PlayerID, Answers.AlterResource(p, ResourcesType.SYCEE, -RELOCATE_SYCEE));
            }
            PositionDTO old = CityPos(index);
            mRelocated[p.PlayerID] = Position(location.col, location.row);
            RelocateDTO dto = Blank.Of<RelocateDTO>();
            dto.oldCol = old.col;
            dto.oldRow = old.row;
            dto.relocatePlace = Place(location.col, location.row);
            Push(session, p.PlayerID, dto);
        }
    }
}
