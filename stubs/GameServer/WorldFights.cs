// Stand-in for the game's server: what a player does to another player's city or a mine on the world map
// (WorldRemoteService's scouting and robbing). Scouting (energy, as CIT$city's and MIN$...'s actions cost) answers a
// report mail (TXT$detect) of the place: the city's player, the troops of its defence form and its resources, or the
// mine. A robbery marches like a mine's (World.cs) and is pushed to the robbed player too while it goes (its
// BE_ROBBED); arrived, it takes a share of the city's iron, wood and food to the robber, mails both a battle report
// (TXT$rob_city) and comes back.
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
        private const long DETECT_ENERGY = 1;   // CIT$city's WORLD_PLAYER_RECONNOITRE_NORMAL, MIN$...'s WORLD_MINE_RECONNOITRE_NORMAL
        private const long ROB_ENERGY = 2;      // CIT$city's WORLD_CITY_ROB_BATTLE_START
        private const int ROB_PERCENT = 10;     // of each resource the robbed city holds
        private static readonly ResourcesType[] ROBBED = { ResourcesType.IRON, ResourcesType.WOOD, ResourcesType.FOOD };
        private static readonly int[] ROBBED_ITEMS = { 1104000062, 1104000063, 1104000064 }; // RES$iron, RES$wood, RES$food
        // TextContentType of the report mails (their TXT$ models)
        private const int DETECT_TEXT = 1;
        private const int ROB_CITY_TEXT = 2;

        // Keeps a report mail in a player's box (Answers: its mail id, the PLAYER box).
        public Action<long, MailDTO> Mail;
        // A player's city defence form (FOR$main_city) as it embattled it (Answers), null when it has none.
        public Func<PlayerRecord, EmbattledDTO> CityForm;

        private bool AnswerFights(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case WorldRemoteService.P_ReconnoitreCity:
                    body = Detect(session, CityOf(Convert.ToInt64(args[0])), ref code);
                    return true;
                case WorldRemoteService.P_ReconnoitreMine:
                    long mine = Convert.ToInt64(args[0]);
                    body = Detect(session, Place((int)(mine / MAP_SIZE), (int)(mine % MAP_SIZE)), ref code);
                    return true;
                case WorldRemoteService.P_RobCity:
                    Rob(session, Convert.ToInt64(args[0]), (EmbattledDTO)args[2], ref code);
                    return true;
            }
            return AnswerCapitalWar(session, protocol, args, ref code, out body);
        }

        // The city place of a player (its id is the player's), null when there is none.
        private PlaceDTO CityOf(long playerID)
        {
            lock (this)
            {
                int index = mCities.FindIndex(c => c.PlayerID == playerID);
                return index < 0 ? null : Place(CityPos(index).col, CityPos(index).row);
            }
        }

        private bool Spend(Session session, long energy, ref int code)
        {
            PlayerRecord p = session.Player;
            if (p.Resources[(int)ResourcesType.ENERGY] < energy)
            {
                code = Answers.NOT_ENOUGH_ENERGY;
                return false;
            }
            Push(session, p.PlayerID, Answers.AlterResource(p, ResourcesType.ENERGY, -energy));
            return true;
        }

        // The scout's report of a city (its player's troops and resources) or a mine, kept in its mails.
        private MailDTO Detect(Session session, PlaceDTO place, ref int code)
        {
            if (place == null || place.placeType == 3 || place.playerID == session.Player.PlayerID)
            {
                code = NO_SUCH_PLACE;
                return null;
            }
            if (!Spend(session, DETECT_ENERGY, ref code))
            {
                return null;
            }
            TextReconnoitreReportDTO report = Blank.Of<TextReconnoitreReportDTO>();
            report.place = TextPlace(place);
            report.reconnoitreTime = DateTime.Now.GetTime();
            PlayerRecord owner = mCities.Find(c => c.PlayerID == place.playerID);
            EmbattledDTO form = owner == null ? null : CityForm(owner);
            if (form != null)
            {
                report.troopsThumb = Troops(owner, form);
            }
            report.troopsThumb.name = place.name ?? string.Empty;
            if (owner != null)
            {
                for (int i = 0; i < ROBBED.Length; i++)
                {
                    report.stuffList.stuffs.Add(Stuff(ROBBED_ITEMS[i], owner.Resources[(int)ROBBED[i]]));
                }
            }
            TextAttributeDTO attribute = Blank.Of<TextAttributeDTO>();
            attribute.key = (int)TextParamAttribute.RECONNOITRE_REPORT;
            attribute.reconnoitreReport = report;
            MailDTO mail = Report(session.Player, DETECT_TEXT, attribute);
            Mail(session.Player.PlayerID, mail);
            return mail;
        }

        // A march of the form to rob the player's city, pushed to the robber and to the robbed player.
        private void Rob(Session session, long cityID, EmbattledDTO embattled, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (this)
            {
                PlaceDTO city = CityOf(cityID);
                if (city == null || cityID == p.PlayerID)
                {
                    code = NO_SUCH_PLACE;
                    return;
                }
                int slot = FreeQuestSlot(p, embattled, ref code);
                if (slot == 0)
                {
                    return;
                }
                if (!Spend(session, ROB_ENERGY, ref code))
                {
                    return;
                }
                Push(session, cityID, SetOut(session, slot, QuestType.ROB, city, embattled));
            }
        }

        // A march that has reached a city: the robbery is done and it comes back (true); any other goes on as before.
        private bool Arrive(Session session, QuestDTO quest)
        {
            if (Stationed(session, quest))
            {
                return true;
            }
            if (quest.taskType == (int)QuestType.CAPITAL_RAID)
            {
                RaidArrived(session, quest);
                Stage(quest, QuestState.COME_BACK, mMarches[quest]);
                return true;
            }
            if (quest.taskType != (int)QuestType.ROB)
            {
                return false;
            }
            PlayerRecord robber = mCities.Find(c => c.PlayerID == quest.playerID);
            PlayerRecord robbed = mCities.Find(c => c.PlayerID == quest.target.playerID);
            TextWorldBattleRecordDTO record = Blank.Of<TextWorldBattleRecordDTO>();
            record.attackPlace = TextPlace(CityOf(robber.PlayerID));
            record.defendPlace = TextPlace(quest.target);
            for (int i = 0; i < ROBBED.Length; i++)
            {
                long taken = robbed.Resources[(int)ROBBED[i]] * ROB_PERCENT / 100;
                Push(session, robbed.PlayerID, Answers.AlterResource(robbed, ROBBED[i], -taken));
                Push(session, robber.PlayerID, Answers.AlterResource(robber, ROBBED[i], taken));
                record.robStuffs.stuffs.Add(Stuff(ROBBED_ITEMS[i], taken));
            }
            TextBattleResultDTO battle = Blank.Of<TextBattleResultDTO>();
            battle.attacker = TroopsResult(robber, quest.troops);
            battle.defender = TroopsResult(robbed, null);
            battle.winCamp = 0;
            battle.createAt = DateTime.Now.GetTime();
            TakeProsperity(robber, robbed, battle, record);
            foreach (PlayerRecord p in new[] { robber, robbed })
            {
                TextAttributeDTO r = Blank.Of<TextAttributeDTO>();
                r.key = (int)TextParamAttribute.WORLD_BATTLE_RECORD;
                r.worldBattleRecord = record;
                TextAttributeDTO b = Blank.Of<TextAttributeDTO>();
                b.key = (int)TextParamAttribute.BATTLE_RESULT;
                b.battleResult = battle;
                Mail(p.PlayerID, Report(p, ROB_CITY_TEXT, r, b));
            }
            RemoveQuestDTO gone = Blank.Of<RemoveQuestDTO>();
            gone.id = quest.id;
            gone.playerID = quest.playerID;
            gone.taskType = quest.taskType;
            Push(session, robbed.PlayerID, gone);
            Stage(quest, QuestState.COME_BACK, mMarches[quest]);
            return true;
        }

        private static TextTroopsResultDTO TroopsResult(PlayerRecord p, TroopsThumbDTO troops)
        {
            TextTroopsResultDTO dto = Blank.Of<TextTroopsResultDTO>();
            dto.playerID = p.PlayerID;
            dto.name = p.Name;
            foreach (FighterThumbDTO f in troops == null ? new List<FighterThumbDTO>() : troops.form.indexes)
            {
                TextBattlerResultDTO b = Blank.Of<TextBattlerResultDTO>();
                b.itemID = f.itemID;
                dto.battlers.Add(b);
            }
            return dto;
        }

        private static TextPlaceDTO TextPlace(PlaceDTO place)
        {
            TextPlaceDTO dto = Blank.Of<TextPlaceDTO>();
            dto.id = place.id;
            dto.itemID = place.itemID;
            dto.playerID = place.playerID;
            dto.placeType = place.placeType;
            dto.name = place.name ?? string.Empty;
            dto.level = place.level;
            dto.boom = place.cityBoom;
            dto.maxBoom = place.cityMaxBoom;
            dto.location = Position(place.col, place.row);
            dto.legionInfo = null;
            if (place.placeType == 1)
            {
                // a mine: its resource, and what a gatherer gets of it a minute
                dto.resourceItemID = ROBBED_ITEMS[Array.IndexOf(ROBBED, MINE_RESOURCES[place.itemID - FIRST_MINE_ITEM_ID])];
                dto.outputSpeed = GATHER_A_LEVEL * place.level * 60000 / GATHER_MS;
            }
            return dto;
        }

        private static StuffDTO Stuff(int itemID, long number)
        {
            StuffDTO dto = Blank.Of<StuffDTO>();
            dto.itemID = itemID;
            dto.number = number;
            return dto;
        }

        // A report mail (MailType.REPORT in the PLAYER box) of that text content type, titled by its TXT$ model.
        private static MailDTO Report(PlayerRecord to, int contentType, params TextAttributeDTO[] attributes)
        {
            MailDTO mail = Blank.Of<MailDTO>();
            mail.time = DateTime.Now.GetTime();
            mail.typeID = (int)MailType.REPORT;
            mail.mailBoxTypeID = (int)MailBoxType.PLAYER;
            mail.receiveType = (int)MailBoxType.PLAYER;
            mail.receiveName = to.Name;
            mail.receivePlayerID = to.PlayerID;
            mail.title.contentType = contentType;
            mail.content.contentType = contentType;
            mail.content.attributeList.AddRange(attributes);
            return mail;
        }
    }
}
