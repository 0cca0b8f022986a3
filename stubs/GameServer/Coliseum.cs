// Stand-in for the game's server: the coliseum's challenges, rank reward, shop and fight reports (COL$coliseum; its
// ranks and the opponents listed are Arena.cs's). A challenge (ColiseumRemoteService.P_ColiseumBattle) costs one of
// the player's COLISEUM_CHALLENGE_TIMES and starts a cool-down of CHALLENGE_CD_MS (no model gives one: the stand-in's
// own), which CleanCD ends for a sycee a minute left. The player's ARENA form (FOR$arena) fights the opponent's
// (Escort.cs's Fight: the side with more soldiers wins); a win over a better-ranked player swaps their ranks, a win adds
// to the winning streak and gives WIN_POINTS coliseum points (a loss LOSE_POINTS, the streak back to 0). The battle is
// pushed (BATTLE plays it) and kept for its report's replay (BattleRemoteService.P_Report); both players keep the
// report mail (TXT$coliseum) in their COLISEUM box, their legions' other members in their COLISEUM_MEMBER box
// (COLISEUM_RECORD's two tabs list it, COLISEUM_REPORT opens it).
// The rank reward (RankAwardType.DAILY_COLISEUM): a player's period rank is its rank as it first looks at the coliseum
// on a day; within COL$coliseum's minRewardRank it gains its band's awards (the model's awardModels) once that day.
// The coliseum shop (SGO$coliseum_...) sells for coliseum points. A challenge time is bought for gold, as
// RES$coliseum_challenge_times' buyCostNumFx says (10 more for each buy of the day before). Every player's reminders name the first-ranked player
// (the coliseum building shows it).
using System;
using System.Collections.Generic;
using System.Threading;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using LocalAction = Assets.Src.Core.Framework.Domain.LocalAction;

namespace GameServer
{
    public partial class Answers
    {
        // A challenge made again before its cool-down ended.
        public const int IN_COOL_DOWN = 80;
        private const int ARENA_FORM_ITEM_ID = 1021000007; // FOR$arena
        private const long CHALLENGE_CD_MS = 10 * 60000;
        private const long CLEAN_CD_SYCEE_A_MINUTE = 1;
        private const long WIN_POINTS = 20;
        private const long LOSE_POINTS = 5;
        private const int COLISEUM_TEXT = 3; // TextContentType.COLISEUM_BATTLE (TXT$coliseum)
        private const int MIN_REWARD_RANK = 1000; // COL$coliseum's minRewardRank
        private const long CHALLENGE_BUY_GOLD = 10; // RES$coliseum_challenge_times' buyCostNumFx: 10 * (buyTimes + 1)
        // COL$coliseum's awardModels: the last rank of each band, its coliseum points and silver.
        private static readonly int[][] RANK_REWARDS = { new[] { 10, 100, 2000 }, new[] { MIN_REWARD_RANK, 50, 1000 } };
        // The coliseum shop's goods: shop goods item id, goods item id, price in coliseum points, how many one player may buy.
        private static readonly int[][] COLISEUM_SHOP =
        {
            new[] { 1117000014, 1055080001, 30, 10 }, // SGO$coliseum_stren_stone: GOO$stren_stone
        };

        private sealed class ColiseumState
        {
            public int Streak;
            public long CDEnd; // ticks
            public string PeriodDay;
            public int PeriodRank;
            public bool RewardGained;
            public int BuyTimes;
        }

        private readonly Dictionary<long, ColiseumState> mColiseumStates = new Dictionary<long, ColiseumState>();
        // Battle report id -> the coliseum's battle, for its replay.
        private readonly Dictionary<string, BattleReportDTO> mBattleReports = new Dictionary<string, BattleReportDTO>();
        private long mLastColiseumBattle;

        // The player's coliseum state, its period (rank, reward) begun again on a new day.
        private ColiseumState ColiseumOf(PlayerRecord p)
        {
            int rank;
            ColiseumRank(p.PlayerID, out rank);
            ColiseumState s;
            lock (mColiseumStates)
            {
                if (!mColiseumStates.TryGetValue(p.PlayerID, out s))
                {
                    s = new ColiseumState();
                    mColiseumStates[p.PlayerID] = s;
                }
            }
            lock (s)
            {
                string today = DateTime.Now.ToString("yyyyMMdd");
                if (s.PeriodDay != today)
                {
                    s.PeriodDay = today;
                    s.PeriodRank = rank;
                    s.RewardGained = false;
                    s.BuyTimes = 0;
                }
            }
            return s;
        }

        private static TimeTriggerDTO ChallengeCD(ColiseumState s)
        {
            long left = (s.CDEnd - DateTime.Now.Ticks) / TimeSpan.TicksPerMillisecond;
            return left > 0 ? World.Trigger(left, CHALLENGE_CD_MS) : null;
        }

        private static bool RewardDue(ColiseumState s)
        {
            return s.PeriodRank > 0 && s.PeriodRank <= MIN_REWARD_RANK && !s.RewardGained;
        }

        // The coliseum as the player sees it: its period rank, reward due, winning streak and cool-down.
        private ColiseumDTO WithColiseumState(PlayerRecord p, ColiseumDTO dto)
        {
            ColiseumState s = ColiseumOf(p);
            lock (s)
            {
                dto.periodRank = s.PeriodRank;
                dto.rankAward = RewardDue(s);
                dto.winningStreak = s.Streak;
                dto.challengeCD = ChallengeCD(s);
            }
            return dto;
        }

        // A challenge of another player: the battle pushed, the ranks, streak, points and cool-down changed, the report
        // mailed to both; answered with the streak, the cool-down and the opponents now.
        private ColiseumBattleResultDTO ColiseumBattle(Session session, long targetPlayerID, ref int code)
        {
            PlayerRecord p = session.Player;
            PlayerRecord target = FindPlayer(targetPlayerID);
            if (target == null || target.PlayerID == p.PlayerID)
            {
                code = NO_SUCH_PLAYER;
                return null;
            }
            FormDTO attack = ArenaForm(p);
            if (attack == null || attack.indexes.Count == 0)
            {
                code = World.NO_FIGHTER;
                return null;
            }
            int targetRank;
            ColiseumRank(target.PlayerID, out targetRank);
            ColiseumState s = ColiseumOf(p);
            BattleReportDTO report;
            lock (s)
            {
                if (ChallengeCD(s) != null)
                {
                    code = IN_COOL_DOWN;
                    return null;
                }
                if (!Pay(session, ResourcesType.COLISEUM_CHALLENGE_TIMES, 1))
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                report = ColiseumFight(p, attack, target, ArenaForm(target));
                bool won = report.result.winCamp == ATTACKER_WON;
                if (won)
                {
                    SwapIfBetter(p.PlayerID, target.PlayerID);
                }
                s.Streak = won ? s.Streak + 1 : 0;
                s.CDEnd = DateTime.Now.Ticks + CHALLENGE_CD_MS * TimeSpan.TicksPerMillisecond;
                GiveFirst(p, ResourcesType.COLISEUM_SCORE);
                long points = won ? WIN_POINTS : LOSE_POINTS;
                session.Pushes.Add(AlterResource(p, ResourcesType.COLISEUM_SCORE, points));
                session.Pushes.Add(report);
                MailColiseumReport(report, p, target, won, points);
            }
            ColiseumBattleResultDTO dto = Blank.Of<ColiseumBattleResultDTO>();
            lock (s)
            {
                dto.winningStreak = s.Streak;
                dto.challengeCD = ChallengeCD(s);
            }
            dto.opponentList = Opponents(p);
            return dto;
        }

        private FormDTO ArenaForm(PlayerRecord p)
        {
            lock (mForms)
            {
                FormDTO form;
                return Forms(p.PlayerID).TryGetValue(ARENA_FORM_ITEM_ID, out form) ? form : null;
            }
        }

        private BattleReportDTO ColiseumFight(PlayerRecord p, FormDTO attack, PlayerRecord target, FormDTO defend)
        {
            BattleReportDTO dto = Blank.Of<BattleReportDTO>();
            dto.id = "coliseum-" + Interlocked.Increment(ref mLastColiseumBattle);
            dto.attackTroops = BattleTroops(PLAYER_TROOPS_ITEM_ID, Camp.ATTACK, 1, p.Name);
            foreach (FormIndexDTO point in attack.indexes)
            {
                dto.attackTroops.battlers.Add(Battler(Camp.ATTACK, point.index, point.fighter, point.number));
            }
            dto.defendTroops = BattleTroops(PLAYER_TROOPS_ITEM_ID, Camp.DEFEND, 1, target.Name);
            foreach (FormIndexDTO point in defend == null ? new List<FormIndexDTO>() : defend.indexes)
            {
                dto.defendTroops.battlers.Add(Battler(Camp.DEFEND, point.index, point.fighter, point.number));
            }
            Fight(dto);
            lock (mBattleReports)
            {
                mBattleReports[dto.id] = dto;
            }
            return dto;
        }

        // The winner takes the loser's rank when it was the better one, the loser the winner's.
        private void SwapIfBetter(long winnerID, long loserID)
        {
            lock (mColiseumRanks)
            {
                int winner = mColiseumRanks.IndexOf(winnerID);
                int loser = mColiseumRanks.IndexOf(loserID);
                if (loser >= 0 && loser < winner)
                {
                    mColiseumRanks[loser] = winnerID;
                    mColiseumRanks[winner] = loserID;
                }
            }
        }

        // The fight's report (TXT$coliseum) mailed to both players and their legions' members; the attacker's points its award.
        private void MailColiseumReport(BattleReportDTO report, PlayerRecord attacker, PlayerRecord defender, bool won, long points)
        {
            TextBattleResultDTO battle = Blank.Of<TextBattleResultDTO>();
            battle.battleReportID = report.id;
            battle.attacker = TroopsResult(attacker, report.attackTroops, report.result.attacker.lossNumber);
            battle.defender = TroopsResult(defender, report.defendTroops, report.result.defender.lossNumber);
            battle.winCamp = (int)(won ? Camp.ATTACK : Camp.DEFEND);
            battle.createAt = DateTime.Now.GetTime();
            StuffDTO award = Blank.Of<StuffDTO>();
            award.itemID = (int)ResourcesType.COLISEUM_SCORE;
            award.number = points;
            battle.attackAwards.stuffs.Add(award);
            // The fighters keep it in their COLISEUM box, their legions' other members in their COLISEUM_MEMBER box.
            Dictionary<long, MailBoxType> boxes = new Dictionary<long, MailBoxType>();
            lock (mLegions)
            {
                foreach (LegionRecord legion in new[] { LegionOf(attacker), LegionOf(defender) })
                {
                    foreach (long member in legion == null ? new List<long>() : new List<long>(legion.Members.Keys))
                    {
                        boxes[member] = MailBoxType.COLISEUM_MEMBER;
                    }
                }
            }
            boxes[attacker.PlayerID] = boxes[defender.PlayerID] = MailBoxType.COLISEUM;
            foreach (KeyValuePair<long, MailBoxType> box in boxes)
            {
                PlayerRecord to = FindPlayer(box.Key);
                TextAttributeDTO attribute = Blank.Of<TextAttributeDTO>();
                attribute.key = (int)TextParamAttribute.BATTLE_RESULT;
                attribute.battleResult = battle;
                MailDTO mail = Blank.Of<MailDTO>();
                mail.time = battle.createAt;
                mail.typeID = (int)MailType.REPORT;
                mail.mailBoxTypeID = (int)box.Value;
                mail.receiveType = (int)box.Value;
                mail.receiveName = to.Name;
                mail.receivePlayerID = to.PlayerID;
                mail.title.contentType = COLISEUM_TEXT;
                mail.content.contentType = COLISEUM_TEXT;
                mail.content.attributeList.Add(attribute);
                lock (mMails)
                {
                    mail.mailID = ++mLastMailID;
                    Mails(to.PlayerID).Add(mail);
                }
            }
        }

        // A side's fighters with the soldiers it lost: all of a losing side's (the fight's one charge takes them all).
        private static TextTroopsResultDTO TroopsResult(PlayerRecord p, BattleTroopsDTO troops, int lost)
        {
            TextTroopsResultDTO dto = Blank.Of<TextTroopsResultDTO>();
            dto.playerID = p.PlayerID;
            dto.name = p.Name;
            foreach (BattlerDTO b in troops.battlers)
            {
                TextBattlerResultDTO r = Blank.Of<TextBattlerResultDTO>();
                r.itemID = b.itemID;
                r.lossNumber = lost > 0 ? b.HP / UNIT_HP : 0;
                dto.battlers.Add(r);
            }
            return dto;
        }

        // CleanCD: the cool-down ends for a sycee a minute left (the answer has no body).
        private object CleanColiseumCD(Session session, ref int code)
        {
            ColiseumState s = ColiseumOf(session.Player);
            lock (s)
            {
                TimeTriggerDTO cd = ChallengeCD(s);
                if (cd == null)
                {
                    return null;
                }
                long cost = (cd.remain + 59999) / 60000 * CLEAN_CD_SYCEE_A_MINUTE;
                if (!Pay(session, ResourcesType.SYCEE, cost))
                {
                    return CostFail(ResourcesType.SYCEE, cost, ref code);
                }
                s.CDEnd = 0;
                return null;
            }
        }

        // The day's rank reward, once, within the rewarded ranks: its band's points and silver pushed (no body).
        private object GainColiseumReward(Session session, int awardType, ref int code)
        {
            PlayerRecord p = session.Player;
            ColiseumState s = ColiseumOf(p);
            lock (s)
            {
                if (awardType != (int)RankAwardType.DAILY_COLISEUM || !RewardDue(s))
                {
                    code = NOT_GAINABLE;
                    return null;
                }
                int[] band = Array.Find(RANK_REWARDS, b => s.PeriodRank <= b[0]);
                s.RewardGained = true;
                GiveFirst(p, ResourcesType.COLISEUM_SCORE);
                session.Pushes.Add(AlterResource(p, ResourcesType.COLISEUM_SCORE, band[1]));
                session.Pushes.Add(AlterResource(p, ResourcesType.SILVER, band[2]));
                return null;
            }
        }

        // ResourcesRemoteService.P_BuyResource of challenge times: each for its gold; the gold and the times pushed, with
        // the buys made (the next buy's cost), as the energy's are (Campaign.cs).
        private ResourcesBuyListDTO BuyChallengeTimes(Session session, int times, ref int code)
        {
            PlayerRecord p = session.Player;
            ColiseumState s = ColiseumOf(p);
            lock (s)
            {
                long cost = RisingCost(CHALLENGE_BUY_GOLD, s.BuyTimes, times);
                if (times < 1 || !Pay(session, ResourcesType.GOLD, cost))
                {
                    code = NOT_BUYABLE;
                    return null;
                }
                s.BuyTimes += times;
                GiveFirst(p, ResourcesType.COLISEUM_CHALLENGE_TIMES);
                ResourcesAlterDTO bought = AlterResource(p, ResourcesType.COLISEUM_CHALLENGE_TIMES, times);
                bought.buyTimes = s.BuyTimes;
                session.Pushes.Add(bought);
                return BuyList(ResourcesType.COLISEUM_CHALLENGE_TIMES, s.BuyTimes, 0, times);
            }
        }

        private BattleReportDTO KeptBattleReport(string id, ref int code)
        {
            lock (mBattleReports)
            {
                BattleReportDTO dto;
                if (id == null || !mBattleReports.TryGetValue(id, out dto))
                {
                    code = BAD_REQUEST;
                    return null;
                }
                return dto;
            }
        }

        // The name of the first-ranked player (blank while nobody is ranked).
        private string FirstColiseumName()
        {
            long first;
            lock (mColiseumRanks)
            {
                if (mColiseumRanks.Count == 0)
                {
                    return string.Empty;
                }
                first = mColiseumRanks[0];
            }
            PlayerRecord p = FindPlayer(first);
            return p == null ? string.Empty : p.Name;
        }

        // The coliseum shop asked for, with what the player may still buy.
        private static ShopListDTO WithColiseumShop(PlayerRecord p, ShopListDTO dto)
        {
            foreach (ShopDTO shop in dto.shopList)
            {
                if (shop.shopType != (int)ShopType.COLISEUM)
                {
                    continue;
                }
                foreach (int[] row in COLISEUM_SHOP)
                {
                    ShopGoodsDTO g = Blank.Of<ShopGoodsDTO>();
                    g.id = row[0];
                    g.itemID = row[0];
                    g.price = row[2];
                    g.discount = 1;
                    g.number = row[3] - Bought(p, row[0]);
                    shop.goodsList.Add(g);
                }
            }
            return dto;
        }

        // A buy from the coliseum shop for coliseum points (no body): pushes the points and the goods changed; a buy past
        // what the player may still buy, or without the points, is refused.
        private static object BuyColiseumGoods(Session session, long shopGoodsID, int num, ref int code)
        {
            PlayerRecord p = session.Player;
            int[] row = Array.Find(COLISEUM_SHOP, r => r[0] == shopGoodsID);
            if (row == null || num <= 0)
            {
                code = BAD_REQUEST;
                return null;
            }
            if (Bought(p, row[0]) + num > row[3])
            {
                code = NOT_ENOUGH;
                TryToDoFailDTO fail = CostFail(LocalAction.SHOP_BUY_GOODS, row[0], num);
                fail.demandType = (int)SGDemandType.SHOP_GOODS_NUMBER_GE;
                return fail;
            }
            long cost = (long)row[2] * num;
            if (Spendable(p, ResourcesType.COLISEUM_SCORE) < cost)
            {
                code = NOT_ENOUGH;
                return CostFail(LocalAction.SHOP_BUY_GOODS, (int)ResourcesType.COLISEUM_SCORE, cost);
            }
            lock (p.ShopBought)
            {
                p.ShopBought[row[0]] = Bought(p, row[0]) + num;
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.COLISEUM_SCORE, -cost));
            session.Pushes.Add(AlterGoods(p, row[1], num, (int)LocalAction.SHOP_BUY_GOODS));
            return null;
        }
    }
}
