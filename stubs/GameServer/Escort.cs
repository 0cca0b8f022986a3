// Stand-in for the game's server: its escort agency (EscortRemoteService), kept in memory while the server runs. A player
// refreshes a car (ECA$..., for ESA$agency's costs), then escorts it for one of its day's ESCORT_TIMES with its own form
// or helped by a player who offered help for the car's quality (P_EscortSupport keeps the offer and its form,
// P_GetSupporters lists the offers); the agency shows every car still on its way. The own car is sped up for a sycee a started minute left (as ESCORT's prompt counts it) and arrives
// at once. Another player's car is looked at (P_GetEscort: its troops and robs) and robbed (P_Rob): the robber's form
// fights the car's troops (the more soldiers win), the report pushed to the robber, a rob time (ESC_ROB_TIMES) taken
// and the rob counted on the car up to its maxRobNum; a won rob takes a tenth of the car's silver left (BATTLE_RESULT's
// award). At its arrival (a timer, or the speed-up) the owner gains the car's award (ECA$...'s awards: silver a level
// of the owner's at its setting out, less what was robbed; the top quality one's gold too), pushed. A gain (EGA$...) is bought for its cost and a buy time
// (ESCORT_GAIN_BUY_TIMES), is on for GAIN_MS and records its buyer; it is pushed to every player.
using System;
using System.Collections.Generic;
using System.Threading;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using FF.ProtoEx;

namespace GameServer
{
    public partial class Answers
    {
        // No car refreshed to escort; no such car on its way (or it is the asker's own, or robbed its most); no such
        // helper offering the car's quality; no such gain.
        public const int NO_CAR = 23;
        public const int NO_SUCH_ESCORT = 75;
        public const int NO_SUCH_HELPER = 76;
        public const int NO_SUCH_GAIN = 77;

        // ECA$green .. ECA$gold (qualities GREEN .. GOLD), how long each is on its way and how often it may be robbed;
        // the last is the top quality (refreshed with sycee).
        private static readonly int[] CARS = { 1209000001, 1209000002, 1209000003, 1209000004, 1209000005 };
        private static readonly long[] CAR_DURATIONS = { 1800000, 2700000, 3600000, 5400000, 7200000 };
        private static readonly int[] CAR_MAX_ROBS = { 2, 2, 3, 3, 4 };
        // ECA$...'s awards: silver a level of the owner's; the top quality one 20 gold more. A won rob takes a tenth.
        private static readonly long[] CAR_SILVER_A_LEVEL = { 1000, 2000, 3000, 5000, 8000 };
        private const long TOP_CAR_GOLD = 20;
        private const long ROB_SHARE = 10;
        private const int ESC_ROB_TIMES_A_DAY = 3;
        private const int ESCORT_TIMES_A_DAY = 3; // ESA$agency's escortCostResType: a car's setting out takes one
        private const int GAIN_BUY_TIMES_A_DAY = 1;
        // EGA$escort_speed, EGA$escort_award: { item id, cost in sycee }; a gain bought is on for GAIN_MS.
        private static readonly int[][] GAINS = { new[] { 1210000001, 50 }, new[] { 1210000002, 100 } };
        private const long GAIN_MS = 3600000;
        private const long ESCORT_SPEED_UP_MS_A_SYCEE = 60000;
        // ESA$agency: a drawn car's refresh costs refreshCostNum RES$gold; the top quality one refreshTopQualityCostNum
        // sycee from VIP refreshTopQualityVipLevel.
        private const long REFRESH_GOLD = 10;
        private const long REFRESH_TOP_SYCEE = 100;
        private const int REFRESH_TOP_VIP = 3;

        // A car on its way: its head, when it arrives (DateTime ticks), its troops, how often it was robbed.
        private sealed class EscortCar
        {
            public EscortHeadDTO Head;
            public long Arrival;
            public TroopsThumbDTO Troops;
            public int Robs;
            public long Silver;
            public Timer Arrives;
        }

        private readonly Dictionary<long, int> mRefreshedCars = new Dictionary<long, int>();
        // player ID -> its car on its way
        private readonly Dictionary<long, EscortCar> mEscorts = new Dictionary<long, EscortCar>();
        // player ID -> the qualities it helps and the troops it helps with, in the order offered
        private readonly Dictionary<long, KeyValuePair<IntListDTO, TroopsThumbDTO>> mSupporters = new Dictionary<long, KeyValuePair<IntListDTO, TroopsThumbDTO>>();
        // gain item ID -> when it ends (DateTime ticks) and who bought it
        private readonly Dictionary<int, KeyValuePair<long, List<EscortGainOpenRecordDTO>>> mGains = new Dictionary<int, KeyValuePair<long, List<EscortGainOpenRecordDTO>>>();
        private readonly Random mCarRandom = new Random();
        private long mLastEscortID;

        private bool AnswerEscort(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case EscortRemoteService.P_GetEscortAgency:
                    body = Agency(session.Player);
                    return true;
                case EscortRemoteService.P_RefreshCar:
                    body = RefreshCar(session, Convert.ToInt32(args[0]), ref code);
                    return true;
                case EscortRemoteService.P_Escort:
                    body = Escort(session, (EmbattledDTO)args[0], Convert.ToInt64(args[1]), ref code);
                    return true;
                case EscortRemoteService.P_SpeedUp:
                    body = SpeedUpEscort(session, ref code);
                    return true;
                case EscortRemoteService.P_EscortSupport:
                    Support(session.Player, (IntListDTO)args[0], (EmbattledDTO)args[1]);
                    return true;
                case EscortRemoteService.P_GetSupporters:
                    body = Supporters(session.Player, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]));
                    return true;
                case EscortRemoteService.P_GetEscort:
                    body = GetEscort(session.Player, Convert.ToInt64(args[0]), ref code);
                    return true;
                case EscortRemoteService.P_Rob:
                    body = Rob(session, Convert.ToInt64(args[0]), (EmbattledDTO)args[1], ref code);
                    return true;
                case EscortRemoteService.P_BuyGain:
                    body = BuyGain(session, Convert.ToInt32(args[0]), ref code);
                    return true;
            }
            return false;
        }

        // The rob times and gain buys of a player's day, on its game data.
        private static void AddEscortResources(PlayerRecord p, GameDTO dto)
        {
            int[][] daily = { new[] { (int)ResourcesType.ESC_ROB_TIMES, ESC_ROB_TIMES_A_DAY }, new[] { (int)ResourcesType.ESCORT_GAIN_BUY_TIMES, GAIN_BUY_TIMES_A_DAY },
                new[] { (int)ResourcesType.ESCORT_TIMES, ESCORT_TIMES_A_DAY } };
            lock (p.Resources)
            {
                foreach (int[] res in daily)
                {
                    if (!p.Resources.ContainsKey(res[0]))
                    {
                        p.Resources[res[0]] = res[1];
                        dto.resourcesList.resourcesList.Add(ResourceDTO(res[0], res[1], res[1]));
                    }
                }
            }
        }

        // A new car for the player: any but the top quality, free while it has none drawn and for ESA$agency's
        // refreshCostNum gold after; or, from its refreshTopQualityVipLevel, the top quality one for its sycee.
        private object RefreshCar(Session session, int type, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (mEscorts)
            {
                bool top = type == (int)CarRefreshType.SYCEE;
                if (top && Awards(p).VipLevel < REFRESH_TOP_VIP)
                {
                    code = NOT_GAINABLE;
                    return null;
                }
                ResourcesType res = top ? ResourcesType.SYCEE : ResourcesType.GOLD;
                long cost = top ? REFRESH_TOP_SYCEE : mRefreshedCars.ContainsKey(p.PlayerID) ? REFRESH_GOLD : 0;
                if (cost > 0 && !Pay(session, res, cost))
                {
                    return CostFail(res, cost, ref code);
                }
                int car = top ? CARS[CARS.Length - 1] : CARS[mCarRandom.Next(CARS.Length - 1)];
                mRefreshedCars[p.PlayerID] = car;
                return car;
            }
        }

        // The player's refreshed car sets out with its form, or with the troops of the helper it picked (who offers the
        // car's quality), for an escort time; no car, no escort.
        private EscortHeadDTO Escort(Session session, EmbattledDTO embattled, long helperID, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (mEscorts)
            {
                int car;
                if (!mRefreshedCars.TryGetValue(p.PlayerID, out car))
                {
                    code = NO_CAR;
                    return null;
                }
                int index = Array.IndexOf(CARS, car);
                KeyValuePair<IntListDTO, TroopsThumbDTO> helper = default(KeyValuePair<IntListDTO, TroopsThumbDTO>);
                if (helperID > 0 && (!mSupporters.TryGetValue(helperID, out helper) || !helper.Key.values.Contains(index + 1)))
                {
                    code = NO_SUCH_HELPER;
                    return null;
                }
                if (!Pay(session, ResourcesType.ESCORT_TIMES, 1))
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                mRefreshedCars.Remove(p.PlayerID);
                EscortCar escort = new EscortCar();
                escort.Head = Blank.Of<EscortHeadDTO>();
                escort.Head.id = ++mLastEscortID;
                escort.Head.playerName = p.Name;
                escort.Head.escortCarItemID = car;
                escort.Head.escortPlayerName = helperID > 0 ? helper.Value.name : p.Name;
                escort.Head.hasEscortHelper = helperID > 0;
                escort.Head.trigger = World.Trigger(CAR_DURATIONS[index], CAR_DURATIONS[index]);
                escort.Arrival = DateTime.Now.Ticks + CAR_DURATIONS[index] * TimeSpan.TicksPerMillisecond;
                escort.Troops = helperID > 0 ? helper.Value : World.Troops(p, embattled);
                escort.Silver = CAR_SILVER_A_LEVEL[index] * p.Level;
                mEscorts[p.PlayerID] = escort;
                escort.Arrives = new Timer(_ => Arrive(new Session(), p, escort), null, CAR_DURATIONS[index], Timeout.Infinite);
                return escort.Head;
            }
        }

        // The cars on their way (as of now): the player's own, or none.
        private EscortCar OnItsWay(long playerID)
        {
            EscortCar escort;
            return mEscorts.TryGetValue(playerID, out escort) && escort.Arrival > DateTime.Now.Ticks ? escort : null;
        }

        // The player's refreshed car, its own escort, the others' still on their way (their time left as of now), the
        // qualities it helps and the gains.
        private EscortAgencyDTO Agency(PlayerRecord p)
        {
            EscortAgencyDTO dto = Blank.Of<EscortAgencyDTO>();
            dto.selfEscort = null;
            dto.qualities = null;
            long now = DateTime.Now.Ticks;
            lock (mEscorts)
            {
                int car;
                dto.escortCarItemID = mRefreshedCars.TryGetValue(p.PlayerID, out car) ? car : 0;
                foreach (long playerID in mEscorts.Keys)
                {
                    EscortCar escort = OnItsWay(playerID);
                    if (escort == null)
                    {
                        continue;
                    }
                    escort.Head.trigger = World.Trigger((escort.Arrival - now) / TimeSpan.TicksPerMillisecond, escort.Head.trigger.totalDuration);
                    if (playerID == p.PlayerID)
                    {
                        dto.selfEscort = escort.Head;
                    }
                    else
                    {
                        dto.escorts.Add(escort.Head);
                    }
                }
                KeyValuePair<IntListDTO, TroopsThumbDTO> offer;
                if (mSupporters.TryGetValue(p.PlayerID, out offer))
                {
                    dto.qualities = offer.Key;
                }
                foreach (int[] gain in GAINS)
                {
                    dto.gains.Add(Gain(gain[0]));
                }
            }
            return dto;
        }

        // EscortRemoteService.P_SpeedUp (no body): the player's car arrives at once for a sycee a started minute left.
        private object SpeedUpEscort(Session session, ref int code)
        {
            EscortCar escort;
            lock (mEscorts)
            {
                escort = OnItsWay(session.Player.PlayerID);
                if (escort == null)
                {
                    code = NO_SUCH_ESCORT;
                    return null;
                }
                long left = (escort.Arrival - DateTime.Now.Ticks) / TimeSpan.TicksPerMillisecond;
                long cost = (left + ESCORT_SPEED_UP_MS_A_SYCEE - 1) / ESCORT_SPEED_UP_MS_A_SYCEE;
                if (!Pay(session, ResourcesType.SYCEE, cost))
                {
                    return CostFail(ResourcesType.SYCEE, cost, ref code);
                }
            }
            Arrive(session, session.Player, escort);
            return null;
        }

        // The player's car arrives (once): its award, less what was robbed, is pushed to the owner.
        private void Arrive(Session from, PlayerRecord p, EscortCar escort)
        {
            lock (mEscorts)
            {
                EscortCar mine;
                if (!mEscorts.TryGetValue(p.PlayerID, out mine) || mine != escort)
                {
                    return;
                }
                mEscorts.Remove(p.PlayerID);
                escort.Arrives.Dispose();
            }
            PushTo(from, p.PlayerID, AlterResource(p, ResourcesType.SILVER, escort.Silver));
            if (escort.Head.escortCarItemID == CARS[CARS.Length - 1])
            {
                PushTo(from, p.PlayerID, AlterResource(p, ResourcesType.GOLD, TOP_CAR_GOLD));
            }
        }

        // EscortRemoteService.P_EscortSupport (no body): the player offers help for those qualities with that form.
        private void Support(PlayerRecord p, IntListDTO qualities, EmbattledDTO embattled)
        {
            lock (mEscorts)
            {
                mSupporters[p.PlayerID] = new KeyValuePair<IntListDTO, TroopsThumbDTO>(qualities, World.Troops(p, embattled));
            }
        }

        // The players offering help (the asker aside), num of them from start.
        private EscortHelperListDTO Supporters(PlayerRecord p, int start, int num)
        {
            EscortHelperListDTO dto = Blank.Of<EscortHelperListDTO>();
            List<PlayerRecord> players;
            lock (mPlayers)
            {
                players = new List<PlayerRecord>(mPlayers.Values);
            }
            lock (mEscorts)
            {
                foreach (KeyValuePair<long, KeyValuePair<IntListDTO, TroopsThumbDTO>> offer in mSupporters)
                {
                    PlayerRecord helper = players.Find(x => x.PlayerID == offer.Key);
                    if (helper == null || helper == p || start-- > 0 || dto.escortHelpers.Count >= num)
                    {
                        continue;
                    }
                    EscortHelperDTO h = Blank.Of<EscortHelperDTO>();
                    h.playerID = helper.PlayerID;
                    h.playerName = helper.Name;
                    h.genderID = helper.Gender;
                    h.head = helper.Head;
                    h.power = offer.Value.Value.form.number * SOLDIER_POWER / 100;
                    h.troops = offer.Value.Value;
                    h.troops.power = h.power; // OTHER_FORM's power
                    dto.escortHelpers.Add(h);
                }
            }
            return dto;
        }

        // Another player's car on its way: its troops and how often it was robbed.
        private EscortDTO GetEscort(PlayerRecord p, long escortID, ref int code)
        {
            lock (mEscorts)
            {
                EscortCar escort = Robbable(p, escortID, ref code);
                if (escort == null)
                {
                    return null;
                }
                EscortDTO dto = Blank.Of<EscortDTO>();
                dto.id = escortID;
                dto.playerName = escort.Head.playerName;
                dto.escortCarItemID = escort.Head.escortCarItemID;
                dto.trigger = World.Trigger((escort.Arrival - DateTime.Now.Ticks) / TimeSpan.TicksPerMillisecond, escort.Head.trigger.totalDuration);
                dto.troops = escort.Troops;
                dto.legionInfo = null;
                dto.robTimes = escort.Robs;
                return dto;
            }
        }

        private EscortCar Robbable(PlayerRecord p, long escortID, ref int code)
        {
            foreach (long playerID in mEscorts.Keys)
            {
                EscortCar escort = OnItsWay(playerID);
                if (escort != null && escort.Head.id == escortID && playerID != p.PlayerID
                    && escort.Robs < CAR_MAX_ROBS[Array.IndexOf(CARS, escort.Head.escortCarItemID)])
                {
                    return escort;
                }
            }
            code = NO_SUCH_ESCORT;
            return null;
        }

        // The robber's form fights the car's troops for a rob time: the report is pushed (BATTLE opens on it), the rob
        // counted on the car.
        private EscortRobResultDTO Rob(Session session, long escortID, EmbattledDTO embattled, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (mEscorts)
            {
                EscortCar escort = Robbable(p, escortID, ref code);
                if (escort == null)
                {
                    return null;
                }
                if (!Pay(session, ResourcesType.ESC_ROB_TIMES, 1))
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                escort.Robs++;
                BattleReportDTO report = RobBattle(p, embattled, escort);
                if (report.result.winCamp == ATTACKER_WON)
                {
                    long share = escort.Silver / ROB_SHARE;
                    escort.Silver -= share;
                    report.result.awards = Blank.Of<AwardListDTO>();
                    report.result.awards.awardList.Add(GainResource(session, ResourcesType.SILVER, share));
                }
                session.Pushes.Add(report);
                EscortRobResultDTO dto = Blank.Of<EscortRobResultDTO>();
                dto.robWin = report.result.winCamp == ATTACKER_WON;
                return dto;
            }
        }

        // The side with more soldiers wins: its first fighter's charge takes all the other side's soldiers.
        private static BattleReportDTO RobBattle(PlayerRecord p, EmbattledDTO embattled, EscortCar escort)
        {
            BattleReportDTO dto = Blank.Of<BattleReportDTO>();
            dto.id = "escort-" + escort.Head.id + "-" + escort.Robs;
            dto.attackTroops = BattleTroops(PLAYER_TROOPS_ITEM_ID, Camp.ATTACK, p.Level, p.Name);
            foreach (FormIndexDTO point in embattled.indexes)
            {
                dto.attackTroops.battlers.Add(Battler(Camp.ATTACK, point.index, point.fighter, point.number));
            }
            dto.defendTroops = BattleTroops(PLAYER_TROOPS_ITEM_ID, Camp.DEFEND, escort.Troops.level, escort.Head.escortPlayerName);
            foreach (FighterThumbDTO f in escort.Troops.form.indexes)
            {
                dto.defendTroops.battlers.Add(Battler(Camp.DEFEND, f.index, f.itemID, f.number));
            }
            return Fight(dto);
        }

        // The fight of two players' troops (a car's rob, a coliseum challenge): the side with more soldiers wins.
        private static BattleReportDTO Fight(BattleReportDTO dto)
        {
            dto.skills.Add(CHARGE_SKILL_ITEM_ID);
            int attackers = 0;
            int defenders = 0;
            dto.attackTroops.battlers.ForEach(b => attackers += b.HP / UNIT_HP);
            dto.defendTroops.battlers.ForEach(b => defenders += b.HP / UNIT_HP);
            bool won = attackers > defenders;
            List<BattlerDTO> winners = won ? dto.attackTroops.battlers : dto.defendTroops.battlers;
            List<BattlerDTO> losers = won ? dto.defendTroops.battlers : dto.attackTroops.battlers;
            dto.motions.Add(Motion(BattleMotionType.BATTLE_START));
            BattleMotionDTO round = Motion(BattleMotionType.ROUND_START);
            round.round = 1;
            dto.motions.Add(round);
            if (winners.Count > 0)
            {
                BattleMotionDTO action = Motion(BattleMotionType.ACTION_START);
                action.battler = winners[0].id;
                dto.motions.Add(action);
                BattleMotionDTO used = Motion(BattleMotionType.SKILL_USED);
                used.releaser = winners[0].id;
                used.skill = CHARGE_SKILL_ITEM_ID;
                losers.ForEach(b => used.targets.Add(b.id));
                dto.motions.Add(used);
                foreach (BattlerDTO target in losers)
                {
                    BattleMotionDTO hurt = Motion(BattleMotionType.SKILL_HURT);
                    hurt.battler = target.id;
                    hurt.releaser = winners[0].id;
                    hurt.skill = CHARGE_SKILL_ITEM_ID;
                    hurt.hitType = (int)HitType.HIT;
                    hurt.harm = target.HP;
                    hurt.HP = 0;
                    dto.motions.Add(hurt);
                }
                BattleMotionDTO end = Motion(BattleMotionType.ACTION_END);
                end.battler = winners[0].id;
                dto.motions.Add(end);
            }
            dto.motions.Add(Motion(BattleMotionType.ROUND_END));
            dto.motions.Add(Motion(BattleMotionType.BATTLE_END));
            dto.result.winCamp = won ? ATTACKER_WON : DEFENDER_WON;
            dto.result.mark = won ? CAMPAIGN_LEVEL_MAX_STAR + 1 : 1;
            dto.result.attacker.number = attackers;
            dto.result.attacker.lossNumber = won ? 0 : attackers;
            dto.result.defender.number = defenders;
            dto.result.defender.lossNumber = won ? defenders : 0;
            dto.result.awards = null;
            return dto;
        }

        // A gain with the time it is still on and who bought it.
        private EscortGainDTO Gain(int itemID)
        {
            KeyValuePair<long, List<EscortGainOpenRecordDTO>> gain;
            mGains.TryGetValue(itemID, out gain);
            EscortGainDTO dto = Blank.Of<EscortGainDTO>();
            dto.itemID = itemID;
            long left = Math.Max(0, (gain.Key - DateTime.Now.Ticks) / TimeSpan.TicksPerMillisecond);
            dto.timeTrigger = World.Trigger(left, GAIN_MS);
            if (gain.Value != null)
            {
                dto.openRecords.AddRange(gain.Value);
            }
            return dto;
        }

        // EscortRemoteService.P_BuyGain (no body): the gain is on for GAIN_MS more, for its cost and a buy time; the
        // buyer is recorded and the gain pushed to every player.
        private object BuyGain(Session session, int itemID, ref int code)
        {
            PlayerRecord p = session.Player;
            int[] model = Array.Find(GAINS, g => g[0] == itemID);
            if (model == null)
            {
                code = NO_SUCH_GAIN;
                return null;
            }
            lock (p.Resources)
            {
                long times;
                p.Resources.TryGetValue((int)ResourcesType.ESCORT_GAIN_BUY_TIMES, out times);
                if (times < 1)
                {
                    code = NOT_ENOUGH;
                    return null;
                }
            }
            if (!Pay(session, ResourcesType.SYCEE, model[1]))
            {
                return CostFail(ResourcesType.SYCEE, model[1], ref code);
            }
            Pay(session, ResourcesType.ESCORT_GAIN_BUY_TIMES, 1);
            EscortGainDTO dto;
            lock (mEscorts)
            {
                KeyValuePair<long, List<EscortGainOpenRecordDTO>> gain;
                mGains.TryGetValue(itemID, out gain);
                List<EscortGainOpenRecordDTO> records = gain.Value ?? new List<EscortGainOpenRecordDTO>();
                EscortGainOpenRecordDTO record = Blank.Of<EscortGainOpenRecordDTO>();
                record.playerID = p.PlayerID;
                record.playerName = p.Name;
                record.head = p.Head;
                record.level = p.Level;
                records.Insert(0, record);
                mGains[itemID] = new KeyValuePair<long, List<EscortGainOpenRecordDTO>>(Math.Max(gain.Key, DateTime.Now.Ticks) + GAIN_MS * TimeSpan.TicksPerMillisecond, records);
                dto = Gain(itemID);
            }
            session.Pushes.Add(dto);
            List<Session> others;
            lock (mSessions)
            {
                others = mSessions.FindAll(s => s != session && s.Player != null && s.PushNow != null);
            }
            foreach (Session s in others)
            {
                s.PushNow(dto);
            }
            return null;
        }
    }
}
