// Stand-in for the game's server: the player's office, leadership and pay orders. Promotion to the next office (OFF$...,
// OfficeType 0, 1, 2) costs the prestige the next office's LEADER_PROMOTION_NORMAL plan names; upgrading the leadership
// (LDS$leadership) to level L needs player level L - 1 and costs 1000 * L silver (by goods) or 50 * L gold (by sycee),
// as its LEADER_SHIP_UPGRADE and LEADER_UPGRADE_GOLD plans say, and always succeeds (its succRate is 100%). A pay order
// carries what the PAY$ model gives (its price and gold); paying it is the channel's, and never succeeds here.
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;

namespace GameServer
{
    public partial class Answers
    {
        // OFFICE_PRESTIGE[t] = prestige to be promoted to the office of OfficeType t (OFF$t's plan).
        private static readonly long[] OFFICE_PRESTIGE = { 1000, 2000, 3000 };
        private const int LEADERSHIP_MAX_LEVEL = 50; // LDS$leadership's maxLevel
        private const long LEADERSHIP_SILVER = 1000;
        private const long LEADERSHIP_GOLD = 50;
        // The leadership's soldiers at level L (its supplier's TROOPS_NUM): PLAYER_LEADER_SHIP_ADD_SOILDER_NUM_LUA, L * 100.
        private const int LEADERSHIP_ITEM_ID = 1114000000;
        private const int LEADERSHIP_SOLDIERS = 100;
        // PAY_PLANS: PAY$ item id, price in yuan, gold it gives (PAY$permanent_card, PAY$month_card, PAY$gold_60).
        private static readonly int[][] PAY_PLANS =
        {
            new[] { 1095000001, 98, 980 }, new[] { 1095000002, 30, 300 }, new[] { 1095000003, 6, 60 },
        };
        private static long sLastBillID;

        private bool AnswerPlayer(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case LeaderRemoteService.P_Promotion:
                    body = Promotion(session, ref code);
                    return true;
                case LeaderRemoteService.P_UpgradeLeadership:
                    body = UpgradeLeadership(session, Convert.ToInt32(args[0]), ref code);
                    return true;
                case PayPlanRemoteService.P_Order:
                    body = Order(Convert.ToInt32(args[0]), ref code);
                    return true;
            }
            return false;
        }

        // The player's office (GameDTO.office and the push after a promotion).
        private static OfficeDTO OfficeDTO(PlayerRecord p)
        {
            OfficeDTO dto = Blank.Of<OfficeDTO>();
            dto.typeID = p.OfficeType;
            dto.itemID = FIRST_OFFICE_ITEM_ID + p.OfficeType;
            return dto;
        }

        private const int FIRST_OFFICE_ITEM_ID = 1052000001;

        // Promotes the player to the next office for its prestige (the answer has no body); pushes the prestige spent and
        // the new office, or refuses with what the prestige lacks.
        private static object Promotion(Session session, ref int code)
        {
            PlayerRecord p = session.Player;
            int next = p.OfficeType + 1;
            if (next >= OFFICE_PRESTIGE.Length)
            {
                code = BAD_REQUEST;
                return null;
            }
            if (Have(p.Resources, (int)ResourcesType.PRESTIGE) < OFFICE_PRESTIGE[next])
            {
                code = NOT_ENOUGH;
                return CostFail(LocalAction.LEADER_PROMOTION_NORMAL, PRESTIGE_ITEM_ID, OFFICE_PRESTIGE[next]);
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.PRESTIGE, -OFFICE_PRESTIGE[next]));
            p.OfficeType = next;
            session.Pushes.Add(OfficeDTO(p));
            return null;
        }

        private const int PRESTIGE_ITEM_ID = 1104000067; // RES$prestige
        private const int SILVER_ITEM_ID = 1104000065;   // RES$silver
        private const int GOLD_ITEM_ID = 1104000061;     // RES$gold

        // What a refused action lacked: a cost (COST_DEMAND_GE) of expect of the item.
        private static TryToDoFailDTO CostFail(LocalAction action, int itemID, long expect)
        {
            TryToDoFailDTO dto = Blank.Of<TryToDoFailDTO>();
            dto.action = (int)action;
            dto.itemID = itemID;
            dto.demandType = (int)SGDemandType.COST_DEMAND_GE;
            dto.expectValue = expect;
            return dto;
        }

        // Upgrades the player's leadership one level (the answer has no body); pushes the cost and the leadership.
        private static object UpgradeLeadership(Session session, int type, ref int code)
        {
            PlayerRecord p = session.Player;
            int level = p.LeadershipLevel + 1;
            bool byGoods = type == (int)UpgradeLeaderShipType.GOODS;
            if (level > LEADERSHIP_MAX_LEVEL || (!byGoods && type != (int)UpgradeLeaderShipType.SYCEE))
            {
                code = BAD_REQUEST;
                return null;
            }
            if (p.Level < level - 1)
            {
                code = NOT_ENOUGH;
                TryToDoFailDTO fail = Blank.Of<TryToDoFailDTO>();
                fail.action = (int)(byGoods ? LocalAction.LEADER_SHIP_UPGRADE : LocalAction.LEADER_UPGRADE_GOLD);
                fail.demandType = (int)SGDemandType.PLAYER_LEVEL_GE;
                fail.expectValue = level - 1;
                return fail;
            }
            ResourcesType res = byGoods ? ResourcesType.SILVER : ResourcesType.GOLD;
            long cost = (byGoods ? LEADERSHIP_SILVER : LEADERSHIP_GOLD) * level;
            if (Have(p.Resources, (int)res) < cost)
            {
                code = NOT_ENOUGH;
                return CostFail(byGoods ? LocalAction.LEADER_SHIP_UPGRADE : LocalAction.LEADER_UPGRADE_GOLD,
                    byGoods ? SILVER_ITEM_ID : GOLD_ITEM_ID, cost);
            }
            session.Pushes.Add(AlterResource(p, res, -cost));
            p.LeadershipLevel = level;
            session.Pushes.Add(LeaderShip(level));
            return null;
        }

        // The leadership at that level with its capacity.
        private static LeaderShipDTO LeaderShip(int level)
        {
            LeaderShipDTO dto = Blank.Of<LeaderShipDTO>();
            dto.level = level;
            dto.capacity.id = LEADERSHIP_ITEM_ID;
            CapacityDTO troops = Blank.Of<CapacityDTO>();
            troops.capacity = (int)CapacityType.TROOPS_NUM;
            troops.value = LEADERSHIP_SOLDIERS * level;
            dto.capacity.capacities.Add(troops);
            return dto;
        }

        // An order for a pay plan: its bill, price and gold as the PAY$ model gives them.
        private static PayPlanOrderDTO Order(int planID, ref int code)
        {
            foreach (int[] plan in PAY_PLANS)
            {
                if (plan[0] == planID)
                {
                    PayPlanOrderDTO dto = Blank.Of<PayPlanOrderDTO>();
                    dto.billID = System.Threading.Interlocked.Increment(ref sLastBillID);
                    dto.planID = planID;
                    dto.amount = plan[1];
                    dto.number = plan[2];
                    dto.productID = planID.ToString();
                    return dto;
                }
            }
            code = BAD_REQUEST;
            return null;
        }
    }
}
