// Stand-in for the game's server: tasks that take time on the server's own clock. A building's upgrade or build runs on
// a free build queue, a producer's production (the barracks' soldiers, the parade ground's soldier transforms, the
// manufacturer's goods, the academy's sciences) on its producer; each costs what its item model says when it starts and pushes what the client waits for
// (the queue or the producer with its timer), and at its end (a Timer, or a speed-up paid in sycee) pushes what it made
// (the building's new level, the soldiers, the goods, the science's level) with the queue or producer free again. A start
// the player can't afford is refused; a production cancelled gives its cost back; a sycee upgrade is done at once.
using System;
using System.Collections.Generic;
using System.Threading;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using CapacityType = Assets.Src.Core.Framework.Domain.CapacityType;
using FF.ProtoEx;

namespace GameServer
{
    public partial class Answers
    {
        // A running task: its key (a build queue's id, or a producer's item id), what it makes, when it ends.
        private sealed class RunningTask
        {
            public Session Session;
            public long Key;
            public long TaskID;
            public int ItemID;
            public int Number;
            public long Duration;
            public DateTime End;
            public Timer Timer;
            public Action Finish;
            // What a production cost (given back when it is cancelled).
            public ResourcesType CostType;
            public long Cost;
        }

        // Player id -> its running tasks by key.
        private readonly Dictionary<long, Dictionary<long, RunningTask>> mTasks = new Dictionary<long, Dictionary<long, RunningTask>>();
        private long mLastTaskID;

        // A production refused while its producer is busy: the client's PRODUCER_MAX_NUM_ERROR_CODE (the demand type
        // PRODUCE_TASK_NUM_GE), whose prompt it shows.
        private const int PRODUCER_BUSY = 1075001;
        // The type of a resource's producer (a RESOURCES_PRODUCER, GeneralTreasure.cs): none of the client's ProducerTypes,
        // which are a building's (the city shows its status) or a general's training (GENERAL_EXP).
        private const int RESOURCES_PRODUCER_TYPE = 5;
        private const long STREN_STONE_PRODUCE_TIME = 60000;
        private const int STREN_STONE_MAX_PRODUCE = 10;
        private const long STREN_STONE_WOOD = 100;

        // A building's upgrade from level L (and a build, L = 0) takes (L + 1) minutes, sent as the building's buildCD;
        // it costs wood (BTY$...'s BUILDING_UPGRADE_NORMAL and BUILDING_BUILD_NORMAL plans).
        private const long UPGRADE_CD_PER_LEVEL = 60000;
        private const long UPGRADE_WOOD = 200;
        private const long BUILD_WOOD = 100;
        private const int MAX_BUILDING_LEVEL = 30;
        private const long SYCEE_UPGRADE_PER_LEVEL = 10;
        // A speed-up costs a sycee a started minute left (BQU$queue's BUILDING_BUILD_QUEUE_SPEED_UP_GOLD,
        // COMMON_SPEEDUP_GOLD_COST_LUA).
        private const long SPEED_UP_MS_A_SYCEE = 60000;
        // A soldier (SOL$...) takes SOLDIER_PRODUCE_TIME ms and SOLDIER_FOOD food (SOLDIER_PRODUCE_NORMAL) to produce;
        // its stats are its SOL$ model's capacitySupplier: its category's attack and HP, and its load (DEAD_WEIGHT).
        private const long SOLDIER_PRODUCE_TIME = 1000;
        private const long SOLDIER_FOOD = 10;
        private const int FIRST_SOLDIER_ITEM_ID = 1080000001;
        private static readonly int[][] SOLDIER_STATS =
        {
            new[] { (int)CapacityType.PAVISE_ATTACK, 8, (int)CapacityType.PAVISE_MAX_HP, 150, (int)CapacityType.DEAD_WEIGHT, 5 },
            new[] { (int)CapacityType.LANCER_ATTACK, 12, (int)CapacityType.LANCER_MAX_HP, 100, (int)CapacityType.DEAD_WEIGHT, 5 },
            new[] { (int)CapacityType.CAVALRY_ATTACK, 15, (int)CapacityType.CAVALRY_MAX_HP, 120, (int)CapacityType.DEAD_WEIGHT, 8 },
            new[] { (int)CapacityType.ARCHER_ATTACK, 14, (int)CapacityType.ARCHER_MAX_HP, 80, (int)CapacityType.DEAD_WEIGHT, 4 },
        };
        // The parade ground's producer (BUI$parade_ground's producerID, SPR$parade_ground) transforms soldiers: a soldier of
        // SOLDIER_TRANSFORMS[i][0] takes one of SOLDIER_TRANSFORMS[i][1] and TRANSFORM_IRON iron (its SOLDIER_TRANSFORM_NORMAL
        // plan) and SOLDIER_TRANSFORM_TIME ms.
        private const int PARADE_GROUND_PRODUCER_ITEM_ID = 1075000650;
        private static readonly int[][] SOLDIER_TRANSFORMS = { new[] { 1080000003, 1080000001 }, new[] { 1080000004, 1080000002 } };
        private const long TRANSFORM_IRON = 10;
        private const long SOLDIER_TRANSFORM_TIME = 2000;
        // A science's research from level L costs (L + 1) * SCIENCE_COSTS[i][1] of resource SCIENCE_COSTS[i][0] and
        // needs the academy at level L + SCIENCE_COSTS[i][2] (SCI$...'s SCIENCE_PRODUCE_NORMAL).
        private static readonly int[][] SCIENCE_COSTS =
        {
            new[] { (int)ResourcesType.WOOD, 100, 1 }, new[] { (int)ResourcesType.FOOD, 100, 1 }, new[] { (int)ResourcesType.IRON, 200, 5 },
        };
        private const int ACADEMY_ITEM_ID = 1071000010;

        // The requests of tasks: building upgrades, builds, productions and their speed-ups.
        private bool AnswerTask(Session session, Request request, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (request.Protocol)
            {
                case BuildingRemoteService.P_Upgrade:
                    body = StartUpgrade(session, Convert.ToInt64(args[0]), 0, ref code, Convert.ToInt32(args[1]) == (int)BuildingUpgradeType.SYCEE);
                    return true;
                case BuildingRemoteService.P_Build:
                    body = StartUpgrade(session, Convert.ToInt64(args[0]), Convert.ToInt32(args[1]), ref code);
                    return true;
                case BuildingRemoteService.P_SpeedUp:
                    body = SpeedUp(session, FindTask(session, Convert.ToInt64(args[0])), ref code);
                    return true;
                case ProduceRemoteService.P_Produce:
                    body = Produce(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), Convert.ToInt32(args[2]), ref code);
                    return true;
                case ProduceRemoteService.P_SpeedUp:
                    body = SpeedUp(session, FindTask(session, Convert.ToInt64(args[0])), ref code);
                    return true;
                case ProduceRemoteService.P_Cancel:
                    body = CancelProduction(session, FindTask(session, Convert.ToInt64(args[0])), Convert.ToInt64(args[1]), ref code);
                    return true;
            }
            return false;
        }

        private static long UpgradeCD(int level)
        {
            return UPGRADE_CD_PER_LEVEL * (level + 1);
        }

        private Dictionary<long, RunningTask> Tasks(long playerID)
        {
            Dictionary<long, RunningTask> tasks;
            if (!mTasks.TryGetValue(playerID, out tasks))
            {
                tasks = new Dictionary<long, RunningTask>();
                mTasks[playerID] = tasks;
            }
            return tasks;
        }

        private RunningTask FindTask(Session session, long key)
        {
            return FindTask(session.Player, key);
        }

        private RunningTask FindTask(PlayerRecord p, long key)
        {
            lock (mTasks)
            {
                RunningTask task;
                return Tasks(p.PlayerID).TryGetValue(key, out task) ? task : null;
            }
        }

        // Starts a task; at its end (its timer, under the session's lock as a request is) finish runs and what it adds to
        // the session's pushes is sent at once.
        private RunningTask StartTask(Session session, long key, int itemID, int number, long duration, Action<RunningTask> finish)
        {
            RunningTask task = new RunningTask();
            task.Session = session;
            task.Key = key;
            task.TaskID = Interlocked.Increment(ref mLastTaskID);
            task.ItemID = itemID;
            task.Number = number;
            task.Duration = duration;
            task.End = DateTime.Now.AddMilliseconds(duration);
            task.Finish = () => finish(task);
            lock (mTasks)
            {
                Tasks(session.Player.PlayerID)[key] = task;
            }
            task.Timer = new Timer(_ =>
            {
                lock (session)
                {
                    if (EndTask(task))
                    {
                        foreach (object push in session.Pushes)
                        {
                            session.PushNow(push);
                        }
                        session.Pushes.Clear();
                    }
                }
            }, null, duration, Timeout.Infinite);
            return task;
        }

        // Ends a running task (false if it has ended already).
        private bool EndTask(RunningTask task)
        {
            lock (mTasks)
            {
                Dictionary<long, RunningTask> tasks = Tasks(task.Session.Player.PlayerID);
                RunningTask running;
                if (!tasks.TryGetValue(task.Key, out running) || running != task)
                {
                    return false;
                }
                tasks.Remove(task.Key);
            }
            task.Timer.Dispose();
            task.Finish();
            return true;
        }

        private static long Remain(RunningTask task)
        {
            return Math.Max(0, (long)(task.End - DateTime.Now).TotalMilliseconds);
        }

        // Takes a cost from the player's resources, pushing the change; false (nothing taken) if it has too little.
        private static bool Pay(Session session, ResourcesType type, long cost)
        {
            PlayerRecord p = session.Player;
            lock (p.Resources)
            {
                long have;
                if (!p.Resources.TryGetValue((int)type, out have) || have < cost)
                {
                    return false;
                }
            }
            session.Pushes.Add(AlterResource(p, type, -cost));
            return true;
        }

        // The refusal of a cost the player can't pay: NOT_ENOUGH with the resource and the cost (the client's
        // ErrorCodeService floats "<resource>不足", or asks to recharge for sycee).
        private static TryToDoFailDTO CostFail(ResourcesType type, long cost, ref int code)
        {
            code = NOT_ENOUGH;
            TryToDoFailDTO dto = Blank.Of<TryToDoFailDTO>();
            dto.itemID = RESOURCE_ITEM_IDS[type];
            dto.demandType = (int)SGDemandType.COST_DEMAND_GE;
            dto.expectValue = cost;
            return dto;
        }

        private BuildQueueDTO BuildQueue(long id, RunningTask task)
        {
            BuildQueueDTO queue = Blank.Of<BuildQueueDTO>();
            queue.id = id;
            if (task != null)
            {
                queue.buildingID = task.ItemID;
                queue.timeTrigger = World.Trigger(Remain(task), task.Duration);
            }
            return queue;
        }

        // A free build queue's id (0 if all are in use).
        private long FreeBuildQueue(Session session)
        {
            for (long id = 1; id <= BUILD_QUEUES; id++)
            {
                if (FindTask(session, id) == null)
                {
                    return id;
                }
            }
            return 0;
        }

        // BuildingRemoteService.P_Upgrade / P_Build (no body): starts the upgrade (or build) on a free queue, taking its
        // wood, and pushes the queue with its timer; at its end the building's new level is pushed (Upgraded). A sycee
        // upgrade (P_Upgrade's BuildingUpgradeType.SYCEE) needs a free queue too but pays 10 sycee a level reached instead
        // and is done at once.
        private object StartUpgrade(Session session, long buildingID, int buildingTypeID, ref int code, bool sycee = false)
        {
            PlayerRecord p = session.Player;
            int itemID = (int)buildingID;
            int level;
            bool build = buildingTypeID != 0;
            lock (p.Buildings)
            {
                p.Buildings.TryGetValue(itemID, out level);
            }
            bool upgrading = false;
            for (long id = 1; id <= BUILD_QUEUES; id++)
            {
                RunningTask t = FindTask(session, id);
                upgrading |= t != null && t.ItemID == itemID;
            }
            if (upgrading || (build ? !OpenPositions(p).Contains(itemID) || buildingTypeID != itemID - 1000000
                : level == 0 || level >= MAX_BUILDING_LEVEL))
            {
                code = BAD_REQUEST;
                return null;
            }
            long queueID = FreeBuildQueue(session);
            if (queueID == 0)
            {
                code = NOT_ENOUGH;
                return null;
            }
            if (sycee)
            {
                // the sycee upgrade (BTY$...'s syceeUpgradeCostFx): done at once, its queue left free
                long cost = SYCEE_UPGRADE_PER_LEVEL * (level + 1);
                if (!Pay(session, ResourcesType.SYCEE, cost))
                {
                    return CostFail(ResourcesType.SYCEE, cost, ref code);
                }
                Upgraded(session, itemID, queueID, 0);
                return null;
            }
            if (!Pay(session, ResourcesType.WOOD, build ? BUILD_WOOD : UPGRADE_WOOD))
            {
                return CostFail(ResourcesType.WOOD, build ? BUILD_WOOD : UPGRADE_WOOD, ref code);
            }
            RunningTask task = StartTask(session, queueID, itemID, 1, UpgradeCD(level), t => Upgraded(t.Session, t.ItemID, t.Key, t.Duration));
            session.Pushes.Add(BuildQueue(queueID, task));
            return null;
        }

        // BuildingRemoteService.P_SpeedUp(queue id, BuildingSpeedType), ProduceRemoteService.P_SpeedUp(producer,
        // ProduceSpeedType) (no body): ends the task at once for a sycee a minute left.
        private object SpeedUp(Session session, RunningTask task, ref int code)
        {
            if (task == null)
            {
                code = BAD_REQUEST;
                return null;
            }
            long cost = (Remain(task) + SPEED_UP_MS_A_SYCEE - 1) / SPEED_UP_MS_A_SYCEE;
            if (!Pay(session, ResourcesType.SYCEE, cost))
            {
                return CostFail(ResourcesType.SYCEE, cost, ref code);
            }
            EndTask(task);
            return null;
        }

        // ProduceRemoteService.P_Produce(producer, product, number) (no body): soldiers on the barracks' producer, a
        // soldier transform on the parade ground's (its source soldiers taken at once), goods on the manufacturer's (GOO$stren_stone: its produceTime and maxProduceNum, GOODS_PRODUCE_NORMAL's wood
        // a piece), a science's next level on the academy's; pushes the producer with its task and timer.
        private object Produce(Session session, int producerItemID, int productItemID, int number, ref int code)
        {
            PlayerRecord p = session.Player;
            if (FindTask(session, producerItemID) != null)
            {
                code = PRODUCER_BUSY;
                return null;
            }
            if (number < 1)
            {
                code = BAD_REQUEST;
                return null;
            }
            long duration;
            ResourcesType costType = ResourcesType.FOOD;
            long cost = SOLDIER_FOOD * number;
            if (producerItemID == BARRACKS_PRODUCER_ITEM_ID && IsProducibleSoldier(productItemID))
            {
                if (!Pay(session, ResourcesType.FOOD, SOLDIER_FOOD * number))
                {
                    return CostFail(ResourcesType.FOOD, SOLDIER_FOOD * number, ref code);
                }
                duration = SOLDIER_PRODUCE_TIME * number;
            }
            else if (producerItemID == PARADE_GROUND_PRODUCER_ITEM_ID && TransformSource(productItemID) != 0)
            {
                int source = TransformSource(productItemID);
                long have;
                lock (p.Soldiers)
                {
                    p.Soldiers.TryGetValue(source, out have);
                }
                if (have < number)
                {
                    code = NOT_ENOUGH;
                    return CostFail(Assets.Src.Core.Framework.Domain.LocalAction.SOLDIER_TRANSFORM_NORMAL, source, number);
                }
                costType = ResourcesType.IRON;
                cost = TRANSFORM_IRON * number;
                if (!Pay(session, costType, cost))
                {
                    return CostFail(costType, cost, ref code);
                }
                session.Pushes.Add(AlterSoldiers(p, source, -number));
                duration = SOLDIER_TRANSFORM_TIME * number;
            }
            else if (producerItemID == ACADEMY_PRODUCER_ITEM_ID && productItemID >= FIRST_SCIENCE_ITEM_ID
                && productItemID < FIRST_SCIENCE_ITEM_ID + SCIENCE_COSTS.Length)
            {
                int i = productItemID - FIRST_SCIENCE_ITEM_ID;
                int level, academy;
                lock (p.Sciences)
                {
                    p.Sciences.TryGetValue(productItemID, out level);
                }
                lock (p.Buildings)
                {
                    p.Buildings.TryGetValue(ACADEMY_ITEM_ID, out academy);
                }
                if (academy < level + SCIENCE_COSTS[i][2])
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                costType = (ResourcesType)SCIENCE_COSTS[i][0];
                cost = SCIENCE_COSTS[i][1] * (level + 1);
                if (!Pay(session, costType, cost))
                {
                    return CostFail(costType, cost, ref code);
                }
                number = 1;
                duration = SCIENCE_TIMES[i] * (level + 1);
            }
            else if (producerItemID == MANUFACTURER_PRODUCER_ITEM_ID && productItemID == STREN_STONE_ITEM_ID)
            {
                if (number > STREN_STONE_MAX_PRODUCE || !Pay(session, ResourcesType.WOOD, STREN_STONE_WOOD * number))
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                duration = STREN_STONE_PRODUCE_TIME * number;
                costType = ResourcesType.WOOD;
                cost = STREN_STONE_WOOD * number;
            }
            else
            {
                code = BAD_REQUEST;
                return null;
            }
            RunningTask task = StartTask(session, producerItemID, productItemID, number, duration, Produced);
            task.CostType = costType;
            task.Cost = cost;
            session.Pushes.Add(Producer((int)task.Key, task));
            return null;
        }

        // ProduceRemoteService.P_Cancel(producer, task id) (no body): stops the production, gives its cost back and pushes
        // the producer idle.
        private object CancelProduction(Session session, RunningTask task, long taskID, ref int code)
        {
            lock (mTasks)
            {
                if (task == null || task.TaskID != taskID || !Tasks(session.Player.PlayerID).Remove(task.Key))
                {
                    code = BAD_REQUEST;
                    return null;
                }
            }
            task.Timer.Dispose();
            if (task.Key == GENERAL_TRAINER_ITEM_ID)
            {
                Trained(task); // a training ended: the exp of its time so far (Generals.cs)
                return null;
            }
            session.Pushes.Add(AlterResource(session.Player, task.CostType, task.Cost));
            if (task.Key == PARADE_GROUND_PRODUCER_ITEM_ID)
            {
                session.Pushes.Add(AlterSoldiers(session.Player, TransformSource(task.ItemID), task.Number));
            }
            session.Pushes.Add(Producer((int)task.Key, null));
            return null;
        }

        private static bool IsProducibleSoldier(int itemID)
        {
            return itemID == START_SOLDIER_ITEM_ID || itemID == START_SOLDIER_ITEM_ID + 1;
        }

        // The soldier a transform to itemID takes (0: none transforms to it).
        private static int TransformSource(int itemID)
        {
            int[] transform = Array.Find(SOLDIER_TRANSFORMS, t => t[0] == itemID);
            return transform == null ? 0 : transform[1];
        }

        // Adds to (or takes from) the player's soldiers of itemID: the soldier to push.
        private static SoldierDTO AlterSoldiers(PlayerRecord p, int itemID, long alter)
        {
            long number;
            lock (p.Soldiers)
            {
                p.Soldiers.TryGetValue(itemID, out number);
                number += alter;
                p.Soldiers[itemID] = number;
            }
            return Soldier(itemID, number);
        }

        // The end of a production: the soldiers or the science's level, and the producer idle again.
        private void Produced(RunningTask task)
        {
            PlayerRecord p = task.Session.Player;
            if (task.Key == BARRACKS_PRODUCER_ITEM_ID || task.Key == PARADE_GROUND_PRODUCER_ITEM_ID)
            {
                task.Session.Pushes.Add(AlterSoldiers(p, task.ItemID, task.Number));
            }
            else if (task.Key == MANUFACTURER_PRODUCER_ITEM_ID)
            {
                task.Session.Pushes.Add(AlterGoods(p, task.ItemID, task.Number, (int)Assets.Src.Core.Framework.Domain.LocalAction.GOODS_PRODUCE_NORMAL));
            }
            else
            {
                int level;
                lock (p.Sciences)
                {
                    p.Sciences.TryGetValue(task.ItemID, out level);
                    p.Sciences[task.ItemID] = ++level;
                }
                task.Session.Pushes.Add(Science(task.ItemID, level));
            }
            task.Session.Pushes.Add(Producer((int)task.Key, null));
        }

        // A producer with its task in production (or idle).
        private ProducerDTO Producer(int itemID, RunningTask task)
        {
            ProducerDTO dto = Blank.Of<ProducerDTO>();
            dto.id = itemID;
            dto.itemID = itemID;
            dto.producerType = itemID == BARRACKS_PRODUCER_ITEM_ID ? (int)ProducerType.SOLDIER
                : itemID == PARADE_GROUND_PRODUCER_ITEM_ID ? (int)ProducerType.SOLDIER_TRANSFORM
                : itemID == MANUFACTURER_PRODUCER_ITEM_ID ? (int)ProducerType.GOODS
                : itemID == GENERAL_TRAINER_ITEM_ID ? (int)ProducerType.GENERAL_EXP
                : itemID == ACADEMY_PRODUCER_ITEM_ID ? (int)ProducerType.SCIENCE : RESOURCES_PRODUCER_TYPE;
            dto.capacityItem.id = itemID;
            dto.suppliers.Add(itemID); // its own capacities: the produce times read SOLDIER_PRD_TIME on it
            dto.currentTask = null;
            dto.timeTrigger = null;
            if (task != null)
            {
                ProduceTaskDTO current = Blank.Of<ProduceTaskDTO>();
                current.id = task.TaskID;
                ProductDTO product = Blank.Of<ProductDTO>();
                product.itemID = task.ItemID;
                product.output = task.Number;
                current.products.Add(product);
                current.totalNumber = task.Number;
                dto.currentTask = current;
                dto.timeTrigger = World.Trigger(Remain(task), task.Duration);
                if (itemID == GENERAL_TRAINER_ITEM_ID)
                {
                    // a training: the general trained and its intensity; it makes no number of anything
                    dto.generalID = task.ItemID;
                    dto.intensity = task.Number;
                    current.totalNumber = 0;
                }
            }
            return dto;
        }

        // A soldier with its stats (its own capacities, its supplier) and produce time.
        internal static SoldierDTO Soldier(int itemID, long number)
        {
            SoldierDTO sd = Blank.Of<SoldierDTO>();
            sd.itemID = itemID;
            sd.number = number;
            sd.produceTimeCost = SOLDIER_PRODUCE_TIME;
            sd.transTimeCost = SOLDIER_TRANSFORM_TIME;
            sd.capacityItem.id = itemID;
            sd.suppliers.Add(itemID);
            int[] stats = SOLDIER_STATS[itemID - FIRST_SOLDIER_ITEM_ID];
            for (int i = 0; i < stats.Length; i += 2)
            {
                CapacityDTO c = Blank.Of<CapacityDTO>();
                c.capacity = stats[i];
                c.value = stats[i + 1];
                sd.capacityItem.capacities.Add(c);
            }
            return sd;
        }

        private static ScienceDTO Science(int itemID, int level)
        {
            ScienceDTO science = Blank.Of<ScienceDTO>();
            science.itemID = itemID;
            science.level = level;
            science.produceTimeCost = SCIENCE_TIMES[itemID - FIRST_SCIENCE_ITEM_ID] * (level + 1);
            return science;
        }
    }
}
