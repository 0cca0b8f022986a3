// Stand-in for the game's server: goods that give something when used, bought from the normal shop (SGO$... shop goods
// of the goods GOO$...): a resource pack gives its resource (RES$...'s buyUseShopGoods name them, so WAREHOUSE_RESERVE's
// rows buy and use them through MORE_GOODS_USED), a city protection starts or lengthens its gain (GAI$city_protected's
// shopGoodsItemIDs), a speed-up takes its minutes off a running upgrade, build, production or research (SPEED_UP lists
// it). A speed-up's auto-buy first buys the goods as the shop does, for gold (as the shop's auto-buy does, Arena.cs); the
// shopping cart (what EQUIP_IMPROVE's BuyBtn buys: the star stones a star-up lacks) buys each of its goods as the shop does.
using System;
using System.Collections.Generic;
using System.Threading;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;

namespace GameServer
{
    public partial class Answers
    {
        // Resource pack goods item id -> { ResourcesType, number a piece }.
        private static readonly Dictionary<int, long[]> RESOURCE_GOODS = new Dictionary<int, long[]>
        {
            { 1055140001, new[] { (long)ResourcesType.IRON, 1000 } },   // GOO$iron_1000
            { 1055140002, new[] { (long)ResourcesType.WOOD, 1000 } },   // GOO$wood_1000
            { 1055140003, new[] { (long)ResourcesType.FOOD, 1000 } },   // GOO$food_1000
            { 1055140004, new[] { (long)ResourcesType.SILVER, 1000 } }, // GOO$silver_1000
        };
        // Gain goods item id -> { gain item id, ms a piece }.
        private static readonly Dictionary<int, long[]> GAIN_GOODS = new Dictionary<int, long[]>
        {
            { 1055160001, new[] { 1012000001L, 8 * 3600000L } }, // GOO$city_protected_8h: GAI$city_protected
        };
        // Speed-up goods item id -> ms it takes off a task.
        private static readonly Dictionary<int, long> SPEED_UP_GOODS = new Dictionary<int, long>
        {
            { 1055150001, 5 * 60000L }, // GOO$speed_up_5m
        };

        private bool AnswerGoods(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case PackagesRemoteService.P_UseGoods:
                    int itemID = Convert.ToInt32(args[0]);
                    if (!RESOURCE_GOODS.ContainsKey(itemID) && !GAIN_GOODS.ContainsKey(itemID))
                    {
                        return false; // a general card (Answers.UseGoods)
                    }
                    body = UseGivingGoods(session, itemID, Convert.ToInt32(args[1]), ref code);
                    return true;
                case BuildingRemoteService.P_SpeedUpByGoods:
                    body = SpeedUpByGoods(session, FindTask(session, Convert.ToInt64(args[0])), (CostStuffDTO)args[1],
                        Convert.ToInt32(args[2]) == (int)BuildingSpeedType.GOODS_AUTO_BUY, ref code);
                    return true;
                case ShopRemoteService.P_ShoppingCar:
                    body = BuyShoppingCar(session, Convert.ToInt32(args[0]), (ShoppingCarDTO)args[1], ref code);
                    return true;
                case ProduceRemoteService.P_SpeedUpByGoods:
                    int type = Convert.ToInt32(args[2]);
                    body = SpeedUpByGoods(session, FindTask(session, Convert.ToInt64(args[0])), (CostStuffDTO)args[1],
                        type == (int)ProduceSpeedType.SCIENCE_PRODUCE_SPEED_BY_GOODS_AUTO_BUY
                        || type == (int)ProduceSpeedType.SOLDIER_PRODUCE_SPEED_BY_GOODS_AUTO_BUY, ref code);
                    return true;
            }
            return false;
        }

        // ShopRemoteService.P_ShoppingCar(shop type, shop goods and numbers) (no body): buys each as BuyGoods does, up to the
        // first refused (its refusal answered).
        private static object BuyShoppingCar(Session session, int shopType, ShoppingCarDTO car, ref int code)
        {
            foreach (BuyItemDTO item in car == null || car.buyList == null ? new List<BuyItemDTO>() : car.buyList)
            {
                object refused = BuyGoods(session, shopType, item.itemID, (int)item.num, ref code);
                if (code != 0)
                {
                    return refused;
                }
            }
            return null;
        }

        // The goods item id a normal shop goods sells (0 if none).
        private static int ShopGoodsOf(long shopGoodsID)
        {
            foreach (int[] row in NORMAL_SHOP)
            {
                if (row[0] == shopGoodsID)
                {
                    return row[1];
                }
            }
            return 0;
        }

        // Takes num of the goods from the player, pushing the change; false (nothing taken) if it has fewer.
        private static bool TakeGoods(Session session, int itemID, int num, LocalAction action)
        {
            PlayerRecord p = session.Player;
            long have;
            lock (p.Goods)
            {
                p.Goods.TryGetValue(itemID, out have);
            }
            if (num <= 0 || have < num)
            {
                return false;
            }
            session.Pushes.Add(AlterGoods(p, itemID, -num, (int)action));
            return true;
        }

        // Uses num of a resource pack or a gain's goods (the answer has no body): pushes the goods used up and the
        // resource got or the gain with its new end.
        private static object UseGivingGoods(Session session, int itemID, int num, ref int code)
        {
            PlayerRecord p = session.Player;
            if (!TakeGoods(session, itemID, num, LocalAction.GOODS_USE_NORMAL))
            {
                code = NOT_ENOUGH;
                return null;
            }
            long[] res;
            if (RESOURCE_GOODS.TryGetValue(itemID, out res))
            {
                session.Pushes.Add(AlterResource(p, (ResourcesType)res[0], res[1] * num));
                return null;
            }
            long[] gain = GAIN_GOODS[itemID];
            long now = DateTime.Now.GetTime();
            long end;
            lock (p.Gains)
            {
                p.Gains.TryGetValue((int)gain[0], out end);
                end = Math.Max(end, now) + gain[1] * num;
                p.Gains[(int)gain[0]] = end;
            }
            session.Pushes.Add(GainDTO((int)gain[0], end - now));
            return null;
        }

        private static GainDTO GainDTO(int gainItemID, long remain)
        {
            GainDTO dto = Blank.Of<GainDTO>();
            dto.itemID = gainItemID;
            dto.timeTrigger = World.Trigger(remain, remain);
            dto.capacityItem.id = gainItemID;
            return dto;
        }

        // The gains still running, in the game data.
        private static void AddGains(PlayerRecord p, GameDTO dto)
        {
            long now = DateTime.Now.GetTime();
            lock (p.Gains)
            {
                foreach (KeyValuePair<int, long> gain in p.Gains)
                {
                    if (gain.Value > now)
                    {
                        dto.gainList.gains.Add(GainDTO(gain.Key, gain.Value - now));
                    }
                }
            }
        }

        // BuildingRemoteService.P_SpeedUpByGoods(queue id, goods, BuildingSpeedType), ProduceRemoteService.
        // P_SpeedUpByGoods(producer, goods, ProduceSpeedType) (no body): uses the speed-up goods the cost stuff names (its
        // shop goods), bought first for an auto-buy, and takes its minutes off the task: a task it does not end goes on
        // with its new timer pushed.
        private object SpeedUpByGoods(Session session, RunningTask task, CostStuffDTO goods, bool autoBuy, ref int code)
        {
            int itemID = goods == null ? 0 : ShopGoodsOf(goods.itemID);
            if (task == null || !SPEED_UP_GOODS.ContainsKey(itemID))
            {
                code = BAD_REQUEST;
                return null;
            }
            int num = Math.Max(1, goods.number);
            if (autoBuy)
            {
                object refused = BuyGoods(session, (int)ShopType.NORMAL, goods.itemID, num, ref code);
                if (code != 0)
                {
                    return refused;
                }
            }
            if (!TakeGoods(session, itemID, num, LocalAction.GOODS_USE_NORMAL))
            {
                code = NOT_ENOUGH;
                return null;
            }
            long ms = SPEED_UP_GOODS[itemID] * num;
            if (ms >= Remain(task))
            {
                EndTask(task);
                return null;
            }
            task.End = task.End.AddMilliseconds(-ms);
            task.Timer.Change(Remain(task), Timeout.Infinite);
            session.Pushes.Add(task.Key <= BUILD_QUEUES ? (object)BuildQueue(task.Key, task) : Producer((int)task.Key, task));
            return null;
        }
    }
}
