// Stand-in for the game's server: what a legion member spends and gains in its legion's functions. A contribution to a
// tech costs the resource of its type (LTE$...'s LEGION_TECH_CONTRIBUE_* plans: 10 sycee or 1000 of the others, times
// one more for each contribution of that type made before) and gives the member CONTRIBUTE_AWARD contributions. The
// daily welfare (LWO$welfare) costs 10 contributions a legion level and gives 1000 silver a legion level, once a day
// (LEG_WELFARE_TIMES, given when the member first looks at its welfare). The legion shops (SGO$legion_...: the
// member's own LEGION_PERSON shop and the legion's LEGION shop) sell goods for contributions, each from a legion level.
// The battle welfare (goods the legion campaign's passed levels bring, LegionCampaign.cs) is allocated by the chief or a
// vice chief, one goods to a member at a time. The active welfare: each contribution finishes the legion's active
// mission (MIS$legion_acti_contribute, up to its maxMissNum a day), giving the member and so the legion ACTIVE_A_FINISH
// activeness; the legion's active level rises by one each WELFARE_ACTIVE_LEVEL_EXP, up to LWO$welfare's activeTopLevel;
// a member with activeness may take the active welfare of that level once a day (LEG_ACT_WELFARE_TIMES, given when it
// first looks at its welfare): 500 silver an active level.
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
        private const long CONTRIBUTE_AWARD = 10;
        private const long CONTRIBUTE_SYCEE = 10;
        private const long CONTRIBUTE_OTHERS = 1000;
        private static readonly Dictionary<int, ResourcesType> CONTRIBUTE_RESOURCES = new Dictionary<int, ResourcesType>
        {
            { (int)TechContributeType.SYCEE, ResourcesType.SYCEE }, { (int)TechContributeType.GOLD, ResourcesType.GOLD },
            { (int)TechContributeType.IRON, ResourcesType.IRON }, { (int)TechContributeType.WOOD, ResourcesType.WOOD },
            { (int)TechContributeType.FOOD, ResourcesType.FOOD }, { (int)TechContributeType.SILVER, ResourcesType.SILVER },
        };
        private const long WELFARE_COST_A_LEVEL = 10;
        private const long WELFARE_SILVER_A_LEVEL = 1000;
        // The legion shops' goods: shop type, shop goods item id, goods item id, price in contributions, how many one
        // member may buy, the legion level it needs.
        private static readonly int[][] LEGION_SHOPS =
        {
            new[] { (int)ShopType.LEGION_PERSON, 1117000010, 1055080001, 20, 10, 1 }, // SGO$legion_stren_stone: GOO$stren_stone
            new[] { (int)ShopType.LEGION, 1117000011, 1055130002, 50, 5, 2 }, // SGO$legion_hunt_token: GOO$hunt_token
        };

        private bool AnswerLegionFuncs(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            PlayerRecord p = session.Player;
            body = null;
            switch (protocol)
            {
                case TechRemoteService.P_Contribute:
                    body = PaidContribute(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), ref code);
                    return true;
                case LegionWelfareRemoteService.P_GetLegionWelfareInfo:
                    if (GiveFirst(p, ResourcesType.LEG_WELFARE_TIMES))
                    {
                        session.Pushes.Add(AlterResource(p, ResourcesType.LEG_WELFARE_TIMES, 1));
                    }
                    if (GiveFirst(p, ResourcesType.LEG_ACT_WELFARE_TIMES))
                    {
                        session.Pushes.Add(AlterResource(p, ResourcesType.LEG_ACT_WELFARE_TIMES, 1));
                    }
                    return false; // answered with the legion's welfare (Legions.cs)
                case LegionWelfareRemoteService.P_AllocateWelfare:
                    body = AllocateWelfare(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), Convert.ToInt64(args[2]), ref code);
                    return true;
                case LegionWelfareRemoteService.P_ReceiveActiveWelfare:
                    body = ReceiveActiveWelfare(session, ref code);
                    return true;
                case LegionWelfareRemoteService.P_ReceiveWelfare:
                    body = ReceiveWelfare(session, ref code);
                    return true;
                case ShopRemoteService.P_GetShopInfos:
                    body = WithColiseumShop(p, WithLegionShops(p, ShopList(p, (string)args[0]))); // and Coliseum.cs's
                    return true;
                case ShopRemoteService.P_BuyGoods:
                    int shopType = Convert.ToInt32(args[0]);
                    if (shopType != (int)ShopType.LEGION_PERSON && shopType != (int)ShopType.LEGION)
                    {
                        return false;
                    }
                    body = BuyLegionGoods(session, shopType, Convert.ToInt64(args[1]), Convert.ToInt32(args[2]), ref code);
                    return true;
            }
            return false;
        }

        // True (and the resource kept at 0) when the player has never had it.
        private static bool GiveFirst(PlayerRecord p, ResourcesType type)
        {
            lock (p.Resources)
            {
                if (p.Resources.ContainsKey((int)type))
                {
                    return false;
                }
                p.Resources[(int)type] = 0;
                return true;
            }
        }

        private static long Spendable(PlayerRecord p, ResourcesType type)
        {
            GiveFirst(p, type);
            return Have(p.Resources, (int)type);
        }

        // A contribution the member can afford: the tech and the legion gain (Legions.cs), the member pays and gains contributions.
        private ContributeResultDTO PaidContribute(Session session, int tech, int contributeType, ref int code)
        {
            PlayerRecord p = session.Player;
            ResourcesType type;
            if (!CONTRIBUTE_RESOURCES.TryGetValue(contributeType, out type))
            {
                code = BAD_REQUEST;
                return null;
            }
            lock (mLegions)
            {
                int times;
                ContributeTimes(p).TryGetValue(contributeType, out times);
                long cost = (type == ResourcesType.SYCEE ? CONTRIBUTE_SYCEE : CONTRIBUTE_OTHERS) * (times + 1);
                if (Spendable(p, type) < cost)
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                ContributeResultDTO dto = Contribute(p, tech, contributeType, ref code);
                if (dto != null)
                {
                    FinishActiveMission(LegionOf(p), p);
                    Spendable(p, ResourcesType.CONTRIBUTIONS);
                    session.Pushes.Add(AlterResource(p, type, -cost));
                    session.Pushes.Add(AlterResource(p, ResourcesType.CONTRIBUTIONS, CONTRIBUTE_AWARD));
                }
                return dto;
            }
        }

        // The daily welfare, once a day, for its contributions: the answer has no body; the cost, the silver and the times pushed.
        private object ReceiveWelfare(Session session, ref int code)
        {
            PlayerRecord p = session.Player;
            int level;
            lock (mLegions)
            {
                LegionRecord legion = LegionOf(p);
                if (legion == null)
                {
                    code = NOT_IN_LEGION;
                    return null;
                }
                level = legion.Level;
            }
            long cost = WELFARE_COST_A_LEVEL * level;
            if (Spendable(p, ResourcesType.LEG_WELFARE_TIMES) < 1)
            {
                code = NOT_GAINABLE;
                return null;
            }
            if (Spendable(p, ResourcesType.CONTRIBUTIONS) < cost)
            {
                code = NOT_ENOUGH;
                return CostFail(LocalAction.LEGION_WELFARE_REWARD_NORMAL, (int)ResourcesType.CONTRIBUTIONS, cost);
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.LEG_WELFARE_TIMES, -1));
            session.Pushes.Add(AlterResource(p, ResourcesType.CONTRIBUTIONS, -cost));
            session.Pushes.Add(AlterResource(p, ResourcesType.SILVER, WELFARE_SILVER_A_LEVEL * level));
            return null;
        }

        // The legion shops asked for, with what the member may still buy (empty for a player in no legion).
        private ShopListDTO WithLegionShops(PlayerRecord p, ShopListDTO dto)
        {
            bool member;
            lock (mLegions)
            {
                member = LegionOf(p) != null;
            }
            foreach (ShopDTO shop in dto.shopList)
            {
                foreach (int[] row in LEGION_SHOPS)
                {
                    if (member && row[0] == shop.shopType)
                    {
                        ShopGoodsDTO g = Blank.Of<ShopGoodsDTO>();
                        g.id = row[1];
                        g.itemID = row[1];
                        g.price = row[3];
                        g.discount = 1;
                        g.number = row[4] - Bought(p, row[1]);
                        shop.goodsList.Add(g);
                    }
                }
            }
            return dto;
        }

        // A buy from a legion shop at the legion's level, for contributions (the answer has no body): pushes the
        // contributions and the goods changed. A buy past what the member may still buy, or without the contributions, is refused.
        private object BuyLegionGoods(Session session, int shopType, long shopGoodsID, int num, ref int code)
        {
            PlayerRecord p = session.Player;
            int[] row = Array.Find(LEGION_SHOPS, r => r[0] == shopType && r[1] == shopGoodsID);
            LegionRecord legion;
            lock (mLegions)
            {
                legion = LegionOf(p);
            }
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return null;
            }
            if (row == null || num <= 0 || legion.Level < row[5])
            {
                code = BAD_REQUEST;
                return null;
            }
            long cost = (long)row[3] * num;
            if (Bought(p, row[1]) + num > row[4])
            {
                code = NOT_ENOUGH;
                TryToDoFailDTO fail = CostFail(LocalAction.SHOP_BUY_GOODS, row[1], num);
                fail.demandType = (int)SGDemandType.SHOP_GOODS_NUMBER_GE;
                return fail;
            }
            if (Spendable(p, ResourcesType.CONTRIBUTIONS) < cost)
            {
                code = NOT_ENOUGH;
                return CostFail(LocalAction.SHOP_BUY_GOODS, (int)ResourcesType.CONTRIBUTIONS, cost);
            }
            lock (p.ShopBought)
            {
                p.ShopBought[row[1]] = Bought(p, row[1]) + num;
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.CONTRIBUTIONS, -cost));
            session.Pushes.Add(AlterGoods(p, row[2], num, (int)LocalAction.SHOP_BUY_GOODS));
            return null;
        }

        // The chief's or a vice chief's allocation of battle welfare goods the legion holds to a member (the answer has
        // no body): the goods pushed to the member.
        private object AllocateWelfare(Session session, int itemID, int num, long targetID, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (mLegions)
            {
                LegionRecord legion = OfficersLegion(p, ref code);
                if (legion == null)
                {
                    return null;
                }
                PlayerRecord target = FindPlayer(targetID);
                if (target == null || !legion.Members.ContainsKey(targetID) || num <= 0
                    || legion.BattleWelfare.FindAll(i => i == itemID).Count < num)
                {
                    code = BAD_REQUEST;
                    return null;
                }
                for (int i = 0; i < num; i++)
                {
                    legion.BattleWelfare.Remove(itemID);
                }
                PushTo(session, targetID, AlterGoods(target, itemID, num, (int)SGBehavior.LEGION_WELFARE_ALLOCATE_WELFARE));
            }
            return null;
        }

        private const int LEGION_ACTIVE_MISSION = 1082000301; // MIS$legion_acti_contribute
        private const int LEGION_ACTIVE_MISSION_TIMES = 10; // its maxMissNum
        private const long ACTIVE_A_FINISH = 10;
        private const int ACTIVE_TOP_LEVEL = 5; // LWO$welfare's activeTopLevel
        private const long ACTIVE_WELFARE_SILVER_A_LEVEL = 500;

        // A contribution finishes the active mission, while the member has finishes left today.
        private static void FinishActiveMission(LegionRecord legion, PlayerRecord p)
        {
            long active;
            legion.DailyActive.TryGetValue(p.PlayerID, out active);
            if (active < ACTIVE_A_FINISH * LEGION_ACTIVE_MISSION_TIMES)
            {
                legion.DailyActive[p.PlayerID] = active + ACTIVE_A_FINISH;
            }
        }

        // A member's activeness today (LEGION_ACTIVE_RANK's column).
        private int DailyActive(PlayerRecord member)
        {
            LegionRecord legion = LegionOf(member);
            long active = 0;
            if (legion != null)
            {
                legion.DailyActive.TryGetValue(member.PlayerID, out active);
            }
            return (int)active;
        }

        // What the member's welfare shows beside the legion's level: the battle welfare's goods, the active level and
        // its exp, the active mission's finishes, the active welfare to take or taken.
        private void AddWelfare(LegionRecord legion, PlayerRecord p, LegionWelfareDTO dto)
        {
            foreach (int itemID in new HashSet<int>(legion.BattleWelfare))
            {
                dto.walfareList.awardList.Add(Award(SGItemType.GOODS, itemID, legion.BattleWelfare.FindAll(i => i == itemID).Count));
            }
            long exp = 0;
            foreach (long active in legion.DailyActive.Values)
            {
                exp += active;
            }
            dto.actiLevel = (int)Math.Min(ACTIVE_TOP_LEVEL, WELFARE_ACTIVE_LEVEL + exp / WELFARE_ACTIVE_LEVEL_EXP);
            dto.actiExp = Math.Min(exp - (dto.actiLevel - WELFARE_ACTIVE_LEVEL) * WELFARE_ACTIVE_LEVEL_EXP, WELFARE_ACTIVE_LEVEL_EXP);
            dto.maxActiExp = WELFARE_ACTIVE_LEVEL_EXP;
            SharingMissionDTO mission = Blank.Of<SharingMissionDTO>();
            mission.itemID = LEGION_ACTIVE_MISSION;
            mission.finishTimes = DailyActive(p) / (int)ACTIVE_A_FINISH;
            dto.missionList.missions.Add(mission);
            long taken;
            if (legion.ActiveWelfareTaken.TryGetValue(p.PlayerID, out taken))
            {
                dto.activeWalfare.awardList.Add(Award(SGItemType.RESOURCES, SILVER_ITEM_ID, taken));
            }
            else if (DailyActive(p) > 0 && Spendable(p, ResourcesType.LEG_ACT_WELFARE_TIMES) > 0)
            {
                dto.legionActiveWalfare.awardList.Add(Award(SGItemType.RESOURCES, SILVER_ITEM_ID, ACTIVE_WELFARE_SILVER_A_LEVEL * dto.actiLevel));
            }
        }

        private static AwardDTO Award(SGItemType type, int itemID, long number)
        {
            AwardDTO award = Blank.Of<AwardDTO>();
            award.itemID = itemID;
            award.itemType = (int)type;
            award.number = number;
            return award;
        }

        // The active welfare of the legion's active level, once a day for a member with activeness: the times and the
        // silver pushed, the welfare answered again.
        private LegionWelfareDTO ReceiveActiveWelfare(Session session, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (mLegions)
            {
                LegionWelfareDTO dto = WelfareInfo(p, ref code);
                if (dto == null || dto.legionActiveWalfare.awardList.Count == 0)
                {
                    code = code == 0 ? NOT_GAINABLE : code;
                    return null;
                }
                long silver = dto.legionActiveWalfare.awardList[0].number;
                LegionOf(p).ActiveWelfareTaken[p.PlayerID] = silver;
                session.Pushes.Add(AlterResource(p, ResourcesType.LEG_ACT_WELFARE_TIMES, -1));
                session.Pushes.Add(AlterResource(p, ResourcesType.SILVER, silver));
                return WelfareInfo(p, ref code);
            }
        }
    }
}
