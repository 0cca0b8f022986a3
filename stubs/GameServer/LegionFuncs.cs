// Stand-in for the game's server: what a legion member spends and gains in its legion's functions. A contribution to a
// tech costs the resource of its type (LTE$...'s LEGION_TECH_CONTRIBUE_* plans: 10 sycee or 1000 of the others, times
// one more for each contribution of that type made before) and gives the member CONTRIBUTE_AWARD contributions. The
// daily welfare (LWO$welfare) costs 10 contributions a legion level and gives 1000 silver a legion level, once a day
// (LEG_WELFARE_TIMES, given when the member first looks at its welfare). The legion shops (SGO$legion_...: the
// member's own LEGION_PERSON shop and the legion's LEGION shop) sell goods for contributions, each from a legion level.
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
                    return false; // answered with the legion's welfare (Legions.cs)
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
    }
}
