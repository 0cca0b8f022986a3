// Stand-in for the game's server: the treasure hunt (TBX$..._hunt_treasure boxes). A hunt costs one free hunt
// (HUNT_TREASURE_FREE_TIMES, normal box only) or the box's hunt tokens (GOO$hunt_token, bought one at a time for gold
// through the box's shop goods SGO$hunt_token), nine times as many for nine hunts; each hunt gives one of the box's
// awards, the other boxes showing what else it could have given.
// The coliseum (COL$coliseum): a player takes the last rank when it is first ranked, and START_CHALLENGE_TIMES
// challenges when it first enters; its opponents are the other created players of the server ranked nearest above it,
// each at its coliseum rank, listed with the player's own row (its challenges, reward and shop are Coliseum.cs's).
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using LocalAction = Assets.Src.Core.Framework.Domain.LocalAction;

namespace GameServer
{
    public partial class Answers
    {
        private const int HUNT_TOKEN_ITEM_ID = 1055130002; // GOO$hunt_token
        private const int HUNT_TOKEN_SHOP_GOODS = 1117000003; // SGO$hunt_token
        private const int HUNT_TOKEN_PRICE = 2; // gold a token: the boxes' buyCostResNumFx / costGoodsNum
        private const int HUNT_SHOWN = 9; // TREASURE_VIEW_MAX_AWARD_NUM: the boxes a hunt shows
        private const int HUNT_MORE = 9; // TREASURE_VIEW_MAX_HUNT_NUM: the hunts of a nine-hunt, a box each
        private const int HUNT_ACTION = 0; // no LocalAction names a hunt
        // HUNT_TOKENS[box type - NORMAL_HUNT_TREASURE] = tokens a hunt costs (TREASURE_VIEW_GET_RES_COST's goods)
        private static readonly int[] HUNT_TOKENS = { 10, 100 };
        // HUNT_AWARDS[box type - NORMAL_HUNT_TREASURE] = the awards (resource, number) a hunt of the box may give
        private static readonly int[][][] HUNT_AWARDS =
        {
            new[] { new[] { (int)ResourcesType.SILVER, 1000 }, new[] { (int)ResourcesType.SILVER, 2000 }, new[] { (int)ResourcesType.GOLD, 5 } },
            new[] { new[] { (int)ResourcesType.SILVER, 10000 }, new[] { (int)ResourcesType.SILVER, 20000 }, new[] { (int)ResourcesType.GOLD, 50 } },
        };
        private static readonly Dictionary<int, int> HUNT_ITEM_IDS = new Dictionary<int, int>
        {
            { (int)ResourcesType.SILVER, 1104000065 }, // RES$silver
            { (int)ResourcesType.GOLD, 1104000061 }, // RES$gold
        };
        private static readonly Random sHunts = new Random();

        private const int START_CHALLENGE_TIMES = 5;
        private const int OPPONENTS = 3;
        // Player ids in coliseum rank order (rank 1 first).
        private readonly List<long> mColiseumRanks = new List<long>();

        private bool AnswerArena(Session session, Request request, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (request.Protocol)
            {
                case TreasureBoxRemoteService.P_OpenHuntTreasure:
                    body = OpenHuntTreasure(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), ref code);
                    return true;
                case ColiseumRemoteService.P_GetColiseum:
                    body = GetColiseum(session);
                    return true;
                case ColiseumRemoteService.P_RefreshOpponents:
                    body = Opponents(session.Player);
                    return true;
                case ColiseumRemoteService.P_ColiseumBattle:
                    body = ColiseumBattle(session, Convert.ToInt64(args[0]), ref code);
                    return true;
                case ColiseumRemoteService.P_CleanCD:
                    body = CleanColiseumCD(session, ref code);
                    return true;
                case RankRemoteService.P_GainRankingReward:
                    body = GainColiseumReward(session, Convert.ToInt32(args[0]), ref code);
                    return true;
                case BattleRemoteService.P_Report:
                    body = KeptBattleReport((string)args[0], ref code);
                    return true;
                case ResourcesRemoteService.P_BuyResource:
                    if ((string)args[0] != ResourcesType.COLISEUM_CHALLENGE_TIMES.ToString())
                    {
                        return false; // energy: Campaign.cs
                    }
                    body = BuyChallengeTimes(session, Convert.ToInt32(args[1]), ref code);
                    return true;
                case ShopRemoteService.P_BuyGoods:
                    if (Convert.ToInt32(args[0]) != (int)ShopType.COLISEUM)
                    {
                        return false;
                    }
                    body = BuyColiseumGoods(session, Convert.ToInt64(args[1]), Convert.ToInt32(args[2]), ref code);
                    return true;
                case ShopRemoteService.P_AutoBuyGoods:
                    body = AutoBuyGoods(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), ref code);
                    return true;
            }
            return false;
        }

        private ColiseumDTO GetColiseum(Session session)
        {
            PlayerRecord p = session.Player;
            ColiseumDTO dto = Blank.Of<ColiseumDTO>();
            ColiseumRank(p.PlayerID, out dto.rank);
            bool first;
            lock (p.Resources)
            {
                first = !p.Resources.ContainsKey((int)ResourcesType.COLISEUM_CHALLENGE_TIMES);
                if (first)
                {
                    p.Resources[(int)ResourcesType.COLISEUM_CHALLENGE_TIMES] = 0;
                }
            }
            if (first)
            {
                session.Pushes.Add(AlterResource(p, ResourcesType.COLISEUM_CHALLENGE_TIMES, START_CHALLENGE_TIMES));
            }
            dto.opponentList = Opponents(p);
            return WithColiseumState(p, dto);
        }

        // Up to OPPONENTS other created players, those ranked just above the player first, and the player itself.
        private ColiseumOpponentListDTO Opponents(PlayerRecord p)
        {
            List<PlayerRecord> others = new List<PlayerRecord>();
            lock (mPlayers)
            {
                foreach (PlayerRecord other in mPlayers.Values)
                {
                    if (other.Created && other.PlayerID != p.PlayerID)
                    {
                        others.Add(other);
                    }
                }
            }
            int rank;
            ColiseumRank(p.PlayerID, out rank);
            ColiseumOpponentListDTO dto = Blank.Of<ColiseumOpponentListDTO>();
            foreach (PlayerRecord other in others)
            {
                dto.opponentList.Add(Opponent(other));
            }
            dto.opponentList.Sort((a, b) => Math.Abs(a.rank - rank + 0.5).CompareTo(Math.Abs(b.rank - rank + 0.5)));
            if (dto.opponentList.Count > OPPONENTS)
            {
                dto.opponentList.RemoveRange(OPPONENTS, dto.opponentList.Count - OPPONENTS);
            }
            dto.opponentList.Add(Opponent(p));
            return dto;
        }

        private ColiseumOpponentDTO Opponent(PlayerRecord other)
        {
            ColiseumOpponentDTO o = Blank.Of<ColiseumOpponentDTO>();
            ColiseumRank(other.PlayerID, out o.rank);
            o.id = other.PlayerID;
            o.playerID = other.PlayerID;
            o.name = other.Name;
            o.symbol = string.Empty;
            o.level = other.Level;
            o.power = Power(other);
            return o;
        }

        // The player's coliseum rank, the last one when it is first asked.
        private void ColiseumRank(long playerID, out int rank)
        {
            lock (mColiseumRanks)
            {
                int index = mColiseumRanks.IndexOf(playerID);
                if (index < 0)
                {
                    mColiseumRanks.Add(playerID);
                    index = mColiseumRanks.Count - 1;
                }
                rank = index + 1;
            }
        }

        // Buys num of a shop goods that a module spends (the hunt tokens) for their gold, or of the normal shop's goods as
        // the shop sells them (MORE_GOODS_USED's buy); the answer has no body.
        private static object AutoBuyGoods(Session session, int shopGoodsID, int num, ref int code)
        {
            PlayerRecord p = session.Player;
            if (shopGoodsID != HUNT_TOKEN_SHOP_GOODS)
            {
                return BuyGoods(session, (int)ShopType.NORMAL, shopGoodsID, num, ref code);
            }
            if (num <= 0)
            {
                code = BAD_REQUEST;
                return null;
            }
            long cost = (long)HUNT_TOKEN_PRICE * num;
            if (Have(p.Resources, (int)ResourcesType.GOLD) < cost)
            {
                code = NOT_ENOUGH;
                return null;
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.GOLD, -cost));
            session.Pushes.Add(AlterGoods(p, HUNT_TOKEN_ITEM_ID, num, (int)LocalAction.SHOP_BUY_GOODS));
            return null;
        }

        private static HuntTreasureAwardDTO OpenHuntTreasure(Session session, int boxType, int openType, ref int code)
        {
            PlayerRecord p = session.Player;
            int box = boxType - (int)TreasureBoxType.NORMAL_HUNT_TREASURE;
            bool free = openType == (int)OpenTreasureType.HUNT_TREASURE_FREE_OPEN;
            bool more = openType == (int)OpenTreasureType.HUNT_TREASURE_MORE_OPEN;
            if (box < 0 || box >= HUNT_TOKENS.Length || openType < (int)OpenTreasureType.HUNT_TREASURE_FREE_OPEN || !Enum.IsDefined(typeof(OpenTreasureType), openType)
                || (free && boxType != (int)TreasureBoxType.NORMAL_HUNT_TREASURE))
            {
                code = BAD_REQUEST;
                return null;
            }
            if (free)
            {
                if (Have(p.Resources, (int)ResourcesType.HUNT_TREASURE_FREE_TIMES) < 1)
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                session.Pushes.Add(AlterResource(p, ResourcesType.HUNT_TREASURE_FREE_TIMES, -1));
            }
            else
            {
                int tokens = HUNT_TOKENS[box] * (more ? HUNT_MORE : 1);
                if (Have(p.Goods, HUNT_TOKEN_ITEM_ID) < tokens)
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                session.Pushes.Add(AlterGoods(p, HUNT_TOKEN_ITEM_ID, -tokens, HUNT_ACTION));
            }
            HuntTreasureAwardDTO dto = Blank.Of<HuntTreasureAwardDTO>();
            int[][] awards = HUNT_AWARDS[box];
            for (int i = 0; i < (more ? HUNT_MORE : 1); i++)
            {
                int[] award = awards[sHunts.Next(awards.Length)];
                dto.awardList.Add(HuntAward(award));
                session.Pushes.Add(AlterResource(p, (ResourcesType)award[0], award[1]));
            }
            if (!more)
            {
                for (int i = 1; i < HUNT_SHOWN; i++)
                {
                    dto.displayList.Add(HuntAward(awards[sHunts.Next(awards.Length)]));
                }
            }
            return dto;
        }

        private static AwardDTO HuntAward(int[] award)
        {
            AwardDTO dto = Blank.Of<AwardDTO>();
            dto.itemID = HUNT_ITEM_IDS[award[0]];
            dto.itemType = (int)SGItemType.RESOURCES;
            dto.number = award[1];
            return dto;
        }

        private static long Have(Dictionary<int, long> held, int key)
        {
            long have;
            lock (held)
            {
                held.TryGetValue(key, out have);
            }
            return have;
        }
    }
}
