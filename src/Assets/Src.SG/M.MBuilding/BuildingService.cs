/*
 * Keeps the client-side state of buildings and build queues and routes building actions to the
 * server. DoStart creates a Building for each building item model, indexes them by item ID,
 * applies the building DTOs from the game DTO holder, fills in missing type models, then creates
 * the queues and the auto-upgrade time trigger. Only after that does it register its push
 * handlers, item provider, function-prompt provider and time-trigger completion handler. Most
 * actions go to BuildingRemoteService inside jobs that wait for the server result, then update the
 * shared collections and auto-upgrade fields and fire BuildingEventGroup events. The query members
 * read collections that are null until DoStart has run.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using static Assets.Src.SG.System.ServerService;
using FF.Common;
using FF.Common.Stream;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using SLua;

namespace Assets.Src.SG.M.MBuilding
{
    /// <summary>
    /// Acts as a push receiver for building DTOs, as the item provider for building items, and as
    /// the value source for four function-prompt types.
    /// </summary>
    internal class BuildingService : PushReceiverService, ItemProvider, FuncPromptProvider
    {
        [Inject(IsOpenNull = false)]
        private BuildingEventGroup mBuildingEventGroup;

        [Inject(IsOpenNull = false)]
        private BuildingRemoteService mBRS;

        [Inject(IsOpenNull = false)]
        private ItemService mItemService;

        [Inject(IsOpenNull = false)]
        private GameDTOHolder mHolder;

        [Inject(IsOpenNull = false)]
        private SystemEventGroup mSEG;

        [Inject(IsOpenNull = false)]
        private SGViewFacade mViewFacade;

        [Inject(IsOpenNull = false)]
        private TimeTriggerService mTimeTriggerService;

        [Inject(IsOpenNull = false)]
        private Assets.Src.SG.M.MVip.VipService mVipService;

        [Inject(IsOpenNull = false)]
        private ProductionService mProductionService;

        [Inject(IsOpenNull = false)]
        private CommonEventGroup mCEG;

        [Inject(IsOpenNull = false)]
        private ProduceRemoteService mProduceRS;

        [Inject(IsOpenNull = false)]
        private TimeTriggerEventGroup mTimeTriggerEG;

        [Inject(IsOpenNull = false)]
        private FloatService mFS;

        /// <summary>
        /// Keyed by ItemID and holding the same Building instances as mBuildings, so a change made
        /// through either one is seen through both.
        /// </summary>
        private IDictionary<int, Building> mBuildingMap;

        /// <summary>
        /// One Building per building item model, in the order the item service returned them;
        /// unsorted queries keep this order.
        /// </summary>
        private IList<Building> mBuildings;

        /// <summary>
        /// Queue ID to queue. Entries are added only by UpdateQueue, and nothing in this class
        /// removes them.
        /// </summary>
        private Dictionary<long, BuildQueue> buildQueueMap;

        /// <summary>
        /// The first BUILDING_QUEUE item model. It supplies the slot formulas, the maximum queue
        /// count and the model shared by every queue.
        /// </summary>
        private BuildQueueModel queueModel;

        /// <summary>
        /// The server's auto-upgrade flag as last received from a settings DTO, either at start, in
        /// a push or in an action reply.
        /// </summary>
        private bool autoUpgrade;

        /// <summary>
        /// Created on the first settings DTO and updated in place afterwards, so only one
        /// AUTO_BUILD trigger is ever added to the time trigger service.
        /// </summary>
        private TimeTrigger autoUpgradeTT;

        /// <summary>
        /// Compiled from the queue model's formula on the first read of CanOpenBuildingPosNum, then
        /// reused until DoStop disposes it.
        /// </summary>
        private LuaFunction mCanOpenBuildingPosNumFunc;

        public bool AutoUpgrade
        {
            get
            {
                return this.autoUpgrade;
            }
        }

        public TimeTrigger AutoUpgradeTimeTrigger
        {
            get { return autoUpgradeTT; }
        }

        /// <summary>
        /// Uses the dictionary indexer, so an unknown queue ID throws KeyNotFoundException.
        /// </summary>
        public BuildQueue GetBuildQueue(long id)
        {
            return buildQueueMap[id];
        }

        public bool HasEmptyQueue()
        {
            return buildQueueMap.Values.Stream().MatchAny(queue => !queue.Used);
        }

        public int GetEmptyQueueNum()
        {
            return buildQueueMap.Values.Stream().Filter(queue => !queue.Used).Count();
        }

        /// <summary>
        /// Counts a queue only while its trigger has not completed, so a queue that still holds a
        /// finished building's ID does not count as upgrading it.
        /// </summary>
        public bool HasUpgradeBuilding(long buildingID)
        {
            return buildQueueMap.Values.Stream().MatchAny(queue => queue.BuildingID == buildingID && !queue.TimeTrigger.Completed);
        }

        public BuildQueue GetBuildingBuildQueue(long buildingID)
        {
            // Uses the same filter as HasUpgradeBuilding, so that method tells whether a match
            // exists before this one is called.
            return buildQueueMap.Values.Stream().Filter(queue => queue.BuildingID == buildingID && !queue.TimeTrigger.Completed).GetFirst().Value;
        }

        public Stream<BuildQueue> GetUsedBuildQueueList()
        {
            return buildQueueMap.Values.Stream().Filter(queue => queue.Used);
        }



        /// <summary>
        /// Number of build queue slots the current VIP level allows, computed by a Lua formula with
        /// one parameter, vipLevel. Convert.ToInt64 rounds the double result to the nearest whole
        /// number instead of cutting it, so 2.6 becomes 3.
        /// </summary>
        public long CanOpenBuildingPosNum
        {
            get
            {
                // 可开放数量
                if (mCanOpenBuildingPosNumFunc.IsNull())
                {
                    var paramList = new String[] { "vipLevel" };
                    // Wraps the formula source as a function taking vipLevel, so it is compiled
                    // once and then called with each new level.
                    var argStr = LuaUtils.WrapSrcAsFunc(queueModel.CanOpenPosNumFx, true, paramList);

                    mCanOpenBuildingPosNumFunc = LuaUtils.MakeFunc(argStr);
                }
                var ret = (double)mCanOpenBuildingPosNumFunc.call(mVipService.VipLevel);
                return Convert.ToInt64(ret);
            }
        }

        /// <summary>
        /// Runs the formula with num set to the number of queues already owned. For example, with 2
        /// queues it returns the VIP level needed to open another slot.
        /// </summary>
        public long NextOpenBuildingPosVipLevel
        {
            get
            {
                // 下一个可开放需求VIP等级
                return LuaUtils.RunFxGetLong(queueModel.NextOpenPosVipLevelFx, new Dictionary<string, object> { { "num", BuildingQueueNum } }, true);
            }
        }

        #region building

        public Building GetBuilding(int itemID)
        {
            return mBuildingMap[itemID];
        }

        /// <summary>
        /// Casts the ID to int before the map lookup, so an ID outside the int range wraps and will
        /// not match its building.
        /// </summary>
        public Building GetBuilding(long buildingID)
        {
            return GetBuilding((int)buildingID);
        }

        /// <summary>
        /// Finds the building whose model produces through this producer. The Optional is empty
        /// when no building model has the producer's ID.
        /// </summary>
        public Optional<Building> GetBuilding(Producer producer)
        {
            return mBuildings.Stream().Filter(b => b.Model.ProducerID == producer.ID).GetFirst();
        }

        public Stream<Building> GetBuildings(Comparison<Building> sorter = null)
        {
            var stream = mBuildings.Stream();
            if (sorter.IsNotNull())
            {
                stream = stream.Sort(sorter);
            }

            return stream;
        }

        /// <summary>
        /// Only built buildings are included, because a building that is not built may not have a
        /// type model.
        /// </summary>
        public IList<Building> GetBuildingList(BuildingType type, Comparison<Building> sorter = null)
        {
            var stream = mBuildings.Stream().Filter(b => b.Builded).Filter(b => b.TypeModel.Type == type);
            if (sorter.IsNotNull())
            {
                stream = stream.Sort(sorter);
            }
            return stream.ToList();
        }

        /// <summary>
        /// Filters by state alone, so buildings that are not built are included when their state
        /// matches.
        /// </summary>
        public IList<Building> GetBuildingList(BuildingState state, Comparison<Building> sorter = null)
        {
            var stream = mBuildings.Stream().Filter(b => b.State == state);
            if (sorter.IsNotNull())
            {
                stream = stream.Sort(sorter);
            }
            return stream.ToList();
        }

        public IList<Building> GetBuildings(BuildingType type, BuildingState state, Comparison<Building> sorter = null)
        {
            var stream = mBuildings.Stream()
                    .Filter(b => b.Builded)
                    .Filter(b => b.TypeModel.Type == type)
                    .Filter(b => b.State == state);
            if (sorter.IsNotNull())
            {
                stream = stream.Sort(sorter);
            }
            return stream.ToList();
        }

        public IList<Building> GetBuildedBuildings()
        {
            return mBuildings.Stream().Filter(b => b.Builded).ToList();
        }

        public IList<Building> GetBuildedBuildings(BuildingType type)
        {
            return GetBuildingList(type).Stream().Filter(b => b.Builded).ToList();
        }
        #endregion

        #region buildingQueue





        /// <summary>
        /// Counts every owned queue, whether it is in use or free.
        /// </summary>
        public int BuildingQueueNum
        {
            get
            {
                return buildQueueMap.Values.Count;
            }
        }

        public int MaxBuildingQueueNum
        {
            get
            {
                return queueModel.MaxNum;
            }
        }
        #endregion
        /// <summary>
        /// Opens a building after checking the BUILDING_OPEN_NORMAL action, with the imperial city
        /// passed in as a parameter. When the check passes: a built resource building or
        /// upgrade-only building opens the upgrade view; any other built building is passed to
        /// action or, without one, fires onEntry; a building that is not built opens the upgrade
        /// view using IsMoreUpgrade. When the check fails, the player-level prompt takes priority
        /// over the imperial-city prompt. If neither of those two demands failed, nothing is shown.
        /// </summary>
        public void Entry(int itemID, Action<Building, List<String>> action = null, List<String> paramList = null)
        {
            // The imperial city's item ID comes from the local config key and is cast to int
            // before the map lookup.
            Building imperialCity = mBuildingMap[(int)Local.Ins["BUILDING_IMPERIAL_CITY_ITMEID"]];
            Building building = GetBuilding(itemID);

            var parma = new Dictionary<String, Object>();
            parma["imperialCity"] = imperialCity;
            var result = mItemService.TryToDoAction(Assets.Src.Core.Framework.Domain.LocalAction.BUILDING_OPEN_NORMAL, building.Model, parma);

            DemandResult playerDemandResult = result.GetDemandResult(SGDemandType.PLAYER_LEVEL_GE);
            DemandResult imperialCityDemandResult = result.GetDemandResult(SGDemandType.BUILDING_LEVEL_GE);

            if (result.Satisfied)
            {
                if (building.Builded)
                {
                    if (building.Model.IsResourceBuilding || building.IsOnlyUpgradeBuilding)
                    {
                        mViewFacade.OpenBuildingUgrade(building, false);
                    }
                    else if (action.IsNull())
                    {
                        mBuildingEventGroup.onEntry.Trigger(building);
                    }
                    else
                    {
                        action(building, paramList);
                    }
                }
                else
                {
                    mViewFacade.OpenBuildingUgrade(building, building.IsMoreUpgrade);
                }
            }
            else if (!playerDemandResult.Satisfied)
            {
                // ExpectValue is the level the demand requires, and it is formatted into the
                // prompt together with the building name.
                mViewFacade.OpenPrompt(FFExtensions.Formatx(CommonExtensions.GetLan("BUILDING_OPEN_PLAYER_LEVEL_TIP"), new object[] { playerDemandResult.ExpectValue, building.Name }));
            }
            else if (!imperialCityDemandResult.Satisfied)
            {
                mViewFacade.OpenPrompt(FFExtensions.Formatx(CommonExtensions.GetLan("BUILDING_OPEN_IMPERIAL_CITY_LEVEL_TIP"), new object[] { imperialCityDemandResult.ExpectValue, building.Name }));
            }
        }

        /// <summary>
        /// Returns the request without waiting for it and changes no local state. The caller can
        /// yield on the result.
        /// </summary>
        public Yieldable Upgrade(int itemID, BuildingUpgradeType type)
        {
            return mBRS.Upgrade(itemID, (int)type);
        }

        public Yieldable Build(int itemID, int buildingTypeItemID)
        {
            return mBRS.Build(itemID, buildingTypeItemID);
        }

        /// <summary>
        /// On success, applies the returned DTO to this building and fires onChanged. A failed
        /// response is ignored without a prompt.
        /// </summary>
        public void Destroy(int itemID)
        {
            mBRS.Destroy(itemID).SetCallback(result =>
            {
                if (result.Response.Succeed)
                {
                    var dto = result.Response.GetBody<BuildingDTO>();

                    Building building = GetBuilding(itemID);

                    UpdateBuilding(dto, building);

                    mBuildingEventGroup.onChanged.Trigger(building);
                }
            });
        }

        /// <summary>
        /// Checks the hard cap first, then the VIP allowance. For example, with a maximum of 4 and
        /// 2 owned: if the VIP formula allows 2, a recharge prompt shows the next VIP level; if it
        /// allows 3, a confirm box shows the cost and starts DoBuyBuildingQueue when confirmed.
        /// </summary>
        public void BuyBuildingPos()
        {
            if (this.BuildingQueueNum >= this.MaxBuildingQueueNum)
            {
                // 建筑列表已满, 无法购买建筑结位

                mViewFacade.OpenPrompt(CommonExtensions.GetLan("BUILDING_BUY_BUILDING_POS_REACH_MAX_DESC"));
            }
            else if (this.BuildingQueueNum >= this.CanOpenBuildingPosNum)
            {
                mViewFacade.OpenCommonOperationPrompt(
                    OperationPromptType.RECHARGE, FFExtensions.Formatx(CommonExtensions.GetLan("BUILDING_OPEN_NEXT_BUILDING_POS_VIP_LEVEL_DESC"), new object[] { this.NextOpenBuildingPosVipLevel })
                );
            }
            else
            {
                mViewFacade.OpenNormalConfirmBox(FFExtensions.Formatx(CommonExtensions.GetLan("BUILDING_BUY_BUILDING_POS_COST_DESC"), new object[] { GetBuyPosCostNum() }),
                    () => { JobCenter.Ins.RunJob(DoBuyBuildingQueue()); },
                    null,
                    true,
                    ConfirmBoxNotPromptType.EMPTY
                );
            }
        }

        /// <summary>
        /// Prices the next slot by evaluating the buy action with num set to the owned count plus
        /// one, so owning 2 queues prices the third. The cost is the ExpectValue of that action's
        /// COST_DEMAND_GE demand.
        /// </summary>
        public long GetBuyPosCostNum()
        {
            return mItemService.TryToDoAction(LocalAction.BUILDING_BUY_BUIDING_POS, queueModel, new Dictionary<string, object>(){
                    {"num",this.BuildingQueueNum + 1},
                }).GetDemandResult(SGDemandType.COST_DEMAND_GE).ExpectValue;



        }

        /// <summary>
        /// Runs the request as a job and returns at once. The callback, if given, receives whether
        /// the server call succeeded.
        /// </summary>
        public void SpeedUp(long queueID, BuildingSpeedType type, Action<bool> callback = null)
        {
            JobCenter.Ins.RunJob(DoSpeedUp(queueID, type, callback));
        }

        public void SpeedUpByGoods(long queueID, CostStuffDTO dto, BuildingSpeedType type, Action<bool> callback = null)
        {
            JobCenter.Ins.RunJob(DoSpeedUpByGoods(queueID, dto, type, callback));
        }


        public void BuyAutoUpgrade()
        {
            JobCenter.Ins.RunJob(DoBuyAutoUpgrade());
        }

        public void CancelAutoUpgrade()
        {
            JobCenter.Ins.RunJob(DoCancelAutoUpgrade());
        }

        public void SetAutoUpgrade()
        {
            JobCenter.Ins.RunJob(DoSetAutoUpgrade());
        }

        /// <summary>
        /// On success, applies the returned flag and trigger, then always resumes the trigger,
        /// whatever the flag says, and announces the change.
        /// </summary>
        private IEnumerator<Yieldable> DoBuyAutoUpgrade()
        {
            ServerResult result = mBRS.BuyAutoUpgrade();

            yield return result;

            if (result.Succeed)
            {
                BuildingAutoSettingsDTO dto = result.Response.GetBody<BuildingAutoSettingsDTO>();

                this.autoUpgrade = dto.autoUpgrade;
                if (autoUpgradeTT.IsNotNull())
                {
                    this.autoUpgradeTT.Update(dto.timeTrigger);
                }
                else
                {
                    this.autoUpgradeTT = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.AUTO_BUILD, dto.timeTrigger);
                    mTimeTriggerService.AddTimeTrigger(this.autoUpgradeTT);
                }
                this.autoUpgradeTT.Continue();
                mBuildingEventGroup.onAutoBuildChanged.Trigger(this);
            }
        }

        /// <summary>
        /// Unlike buy and set, this does not resume the trigger. It stops the trigger only when
        /// auto-upgrade is now off and the trigger has not completed.
        /// </summary>
        private IEnumerator<Yieldable> DoCancelAutoUpgrade()
        {
            ServerResult result = mBRS.CancelAutoUpgrade();

            yield return result;

            if (result.Succeed)
            {
                BuildingAutoSettingsDTO dto = result.Response.GetBody<BuildingAutoSettingsDTO>();

                this.autoUpgrade = dto.autoUpgrade;
                if (autoUpgradeTT.IsNotNull())
                {
                    this.autoUpgradeTT.Update(dto.timeTrigger);
                }
                else
                {
                    this.autoUpgradeTT = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.AUTO_BUILD, dto.timeTrigger);
                    mTimeTriggerService.AddTimeTrigger(this.autoUpgradeTT);
                }

                if (!this.autoUpgrade && !this.autoUpgradeTT.Completed)
                {
                    this.autoUpgradeTT.Stop();
                }
                mBuildingEventGroup.onAutoBuildChanged.Trigger(this);
            }
        }

        /// <summary>
        /// Applies the server reply in the same way as DoBuyAutoUpgrade, resuming the trigger and
        /// firing onAutoBuildChanged.
        /// </summary>
        private IEnumerator<Yieldable> DoSetAutoUpgrade()
        {
            ServerResult result = mBRS.SetAutoUpgrade();

            yield return result;

            if (result.Succeed)
            {
                BuildingAutoSettingsDTO dto = result.Response.GetBody<BuildingAutoSettingsDTO>();

                this.autoUpgrade = dto.autoUpgrade;
                if (autoUpgradeTT.IsNotNull())
                {
                    this.autoUpgradeTT.Update(dto.timeTrigger);
                }
                else
                {
                    this.autoUpgradeTT = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.AUTO_BUILD, dto.timeTrigger);
                    mTimeTriggerService.AddTimeTrigger(this.autoUpgradeTT);
                }
                this.autoUpgradeTT.Continue();
                mBuildingEventGroup.onAutoBuildChanged.Trigger(this);
            }
        }

        /// <summary>
        /// The queue and building are looked up before the request is sent, so an unknown queue ID
        /// throws before any server call. The success event carries these captured objects.
        /// </summary>
        private IEnumerator<Yieldable> DoSpeedUpByGoods(long queueID, CostStuffDTO dto, BuildingSpeedType type, Action<bool> callback = null)
        {
            BuildQueue queue = buildQueueMap[queueID];
            Building building = GetBuilding(queue.BuildingID);

            ServerResult result = mBRS.SpeedUpByGoods(queueID, dto, (int)type);

            yield return result;

            if (result.Succeed)
            {
                mBuildingEventGroup.onSpeedUpSucceed.Trigger(queue, building);
            }

            if (callback.IsNotNull())
            {
                callback(result.Succeed);
            }
        }

        /// <summary>
        /// Like DoSpeedUpByGoods, but on success it also shows a floating message, and it plays a
        /// sound only for VIP speed-ups.
        /// </summary>
        private IEnumerator<Yieldable> DoSpeedUp(long queueID, BuildingSpeedType type, Action<bool> callback = null)
        {
            BuildQueue queue = buildQueueMap[queueID];
            Building building = GetBuilding(queue.BuildingID);

            ServerResult result = mBRS.SpeedUp(queueID, (int)type);

            yield return result;

            if (result.Succeed)
            {
                if (type == BuildingSpeedType.VIP)
                {
                    AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_SPEEDUP_221);
                }
                mFS.Float(CommonExtensions.GetLan("COMMON_SPEEDUPVIEW_SPEEDUP_SUCC"));
                mBuildingEventGroup.onSpeedUpSucceed.Trigger(queue, building);
            }

            if (callback.IsNotNull())
            {
                callback(result.Succeed);
            }
        }

        /// <summary>
        /// On success, merges every queue in the reply through UpdateQueue, so a newly bought slot
        /// gets its own map entry and trigger. A null body still shows the success prompt.
        /// </summary>
        private IEnumerator<Yieldable> DoBuyBuildingQueue()
        {
            ServerResult result = mBRS.BuyBuildQueue();

            yield return result;

            if (result.Succeed)
            {
                // 购买建筑位成功
                BuildQueueListDTO dto = result.Response.GetBody<BuildQueueListDTO>();

                if (dto.IsNotNull())
                {
                    foreach (BuildQueueDTO queueDTO in dto.buildQueues)
                    {
                        UpdateQueue(queueDTO);
                    }
                }
                mViewFacade.OpenPrompt(CommonExtensions.GetLan("COMMON_BUY_SUCCESS_PROMPT"));
            }
        }

        /// <summary>
        /// Adds or updates one queue. A new queue gets an empty BUILDING_QUEUE trigger whose Data
        /// points back to the queue, and that trigger is registered once. The building ID is always
        /// overwritten. A null timeTrigger in the DTO leaves the current trigger as it is.
        /// </summary>
        private void UpdateQueue(BuildQueueDTO queueDTO)
        {
            BuildQueue queue;
            if (buildQueueMap.ContainsKey(queueDTO.id))
            {
                queue = buildQueueMap[queueDTO.id];
            }
            else
            {
                queue = new BuildQueue(this.queueModel, queueDTO.id);
                buildQueueMap[queue.ID] = queue;

                queue.TimeTrigger = TimeTrigger.ForEmpty(TimeTriggerType.BUILDING_QUEUE);
                queue.TimeTrigger.Data = queue;
                mTimeTriggerService.AddTimeTrigger(queue.TimeTrigger);
            }
            queue.BuildingID = queueDTO.buildingID;
            if (queueDTO.timeTrigger.IsNotNull())
            {
                queue.TimeTrigger.Update(queueDTO.timeTrigger);
            }
        }

        /// <summary>
        /// Lets the item service resolve building items through this service once it is registered
        /// for the BUILDING type in DoStart.
        /// </summary>
        Assets.Src.Core.Framework.Domain.Item ItemProvider.GetSingleItem(int itemID)
        {
            return GetBuilding(itemID);
        }

        /// <summary>
        /// Applies a building DTO. The capacity supplier is added or updated, or removed by dto.id
        /// when the DTO has no capacity item. Without an explicit building, the target is looked up
        /// by dto.itemID. A nonzero buildingTypeID sets the type model and marks the building
        /// BUILDED; zero marks it BUILDABLE and leaves its type model in place.
        /// </summary>
        private void UpdateBuilding(BuildingDTO dto, InnerBuilding building = null)
        {
            CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
            if (dto.capacityItem.IsNull())
            {
                CapacityStore.Ins.RemoveSupplier(dto.id);
            }

            building = building ?? GetBuilding(dto.itemID);

            building.ChangeLevel(dto.level);
            building.SetBuildCD(dto.buildCD);

            if (dto.buildingTypeID != 0)
            {
                building.SetTypeModel(mItemService.GetItemModel<BuildingTypeModel>(dto.buildingTypeID));
                building.ChangeState(BuildingState.BUILDED);
            }
            else
            {
                building.ChangeState(BuildingState.BUILDABLE);
            }
        }

        /// <summary>
        /// BUILDING_POS returns slots the VIP level allows minus slots owned; for example, allowing
        /// 3 with 2 owned gives 1. BUILDING_INFO returns the number of free queues. Unhandled types
        /// return 0.
        /// </summary>
        public int GetFuncPromptValue(FuncPromptType type)
        {
            if (type == FuncPromptType.BUILDING_POS)
            {
                return Convert.ToInt32(CanOpenBuildingPosNum) - BuildingQueueNum;
            }
            else if (type == FuncPromptType.BARRACK)
            {
                return GetBuildingEntryFuncPromptValue(BuildingType.BARRACKS);
            }
            else if (type == FuncPromptType.ACADEME)
            {
                return GetBuildingEntryFuncPromptValue(BuildingType.ACADEMY);
            }
            else if (type == FuncPromptType.BUILDING_INFO)
            {
                return GetEmptyQueueNum();
            }

            return 0;
        }

        /// <summary>
        /// Counts built buildings of the given type whose producer is not currently producing.
        /// </summary>
        private int GetBuildingEntryFuncPromptValue(BuildingType type)
        {
            return CountBuilding(i => { return i.Builded && i.TypeModel.Type == type && !IsInProduction(i); });
        }

        private int CountBuilding(Func<Building, bool> func)
        {
            int count = 0;
            for (int i = 0; i < mBuildings.Count; i++)
            {
                if (func(mBuildings[i]))
                {
                    ++count;
                }
            }
            return count;
        }

        private bool IsInProduction(Building building)
        {
            return mProductionService.CheckInProduction(building.Model.ProducerID);
        }

        protected override IEnumerator<Yieldable> DoStart()
        {
            yield return Jobs.Transfer("ASSISTANT");

            // Indexing [0] requires at least one BUILDING_QUEUE item model to exist.
            queueModel = mItemService.GetItemModels<BuildQueueModel>(SGItemType.BUILDING_QUEUE)[0];

            mBuildings = mItemService.GetItemModels<BuildingModel>(SGItemType.BUILDING).Stream().Map(i => new Building(i)).ToList();
            // Both collections are built before any DTO is applied, because UpdateBuilding looks
            // buildings up by item ID.
            mBuildingMap = mBuildings.Stream().ToDic(i => { return i.ItemID; });

            BuildingListDTO buildingListDTO = mHolder.GameDTO.buildingList;
            // Created even when there is no building list, so the queue queries work on an empty
            // map instead of a null one.
            buildQueueMap = new Dictionary<long, BuildQueue>();

            if (buildingListDTO.IsNotNull())
            {
                // 更新建筑DTO
                buildingListDTO.buildingList.Stream().ForEach(i => { UpdateBuilding(i); });

                var typeModels = mItemService.GetItemModels<BuildingTypeModel>(SGItemType.BUILDING_TYPE).Stream().ToDic(i => i.Type, i => i);
                // Runs after the DTOs are applied, so only buildings the server gave no type keep
                // the default type for their DefType. A DefType with no type model would make the
                // dictionary lookup throw.
                mBuildings.Stream().Filter(i => i.TypeModel.IsNull()).ForEach(i => { i.Inner.SetTypeModel(typeModels[i.Model.DefType]); });

                if (buildingListDTO.buildQueueList.IsNotNull())
                {
                    yield return Jobs.Transfer();

                    foreach (var queueDTO in buildingListDTO.buildQueueList.buildQueues)
                    {
                        UpdateQueue(queueDTO);
                    }

                    yield return Jobs.TransferEnd();
                }
            }
            yield return Jobs.TransferEnd();

            // Restores auto-upgrade state the same way the push handler does, except that the
            // trigger is not resumed here. It is only stopped when auto-upgrade is off and the
            // trigger is still running.
            var settingDTO = mHolder.GameDTO.buildingAutoUpgradeSettings;
            if (settingDTO.IsNotNull())
            {
                this.autoUpgrade = settingDTO.autoUpgrade;

                if (autoUpgradeTT.IsNotNull())
                {
                    this.autoUpgradeTT.Update(settingDTO.timeTrigger);
                }
                else
                {
                    this.autoUpgradeTT = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.AUTO_BUILD, settingDTO.timeTrigger);
                    mTimeTriggerService.AddTimeTrigger(this.autoUpgradeTT);
                }
                if (!this.autoUpgrade && !this.autoUpgradeTT.Completed)
                {
                    this.autoUpgradeTT.Stop();
                }
            }

            // The push handlers are registered only after the initial state is in place, so pushes
            // always apply to existing buildings and queues.
            AddOnPush<BuildingDTO>(OnPushBuildingDTO);
            AddOnPush<BuildQueueDTO>(OnPushBuildQueueDTO);
            AddOnPush<BuildResultDTO>(OnPushBuildingResultDTO);
            AddOnPush<BuildingAutoSettingsDTO>(OnPushBuildingAutoSettingsDTO);

            mItemService.RegisterItemProvider(this, SGItemType.BUILDING);

            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.BUILDING_POS, FuncPromptType.BARRACK, FuncPromptType.ACADEME, FuncPromptType.BUILDING_INFO);

            // Completion of any time trigger is routed to OnCompleted, which reacts only to queue
            // triggers.
            mTimeTriggerEG.onCompleted.AddHandler(OnCompleted);
        }

        /// <summary>
        /// Applies one queue update and fires onBuildQueueChanged with this service.
        /// </summary>
        private void OnPushBuildQueueDTO(BuildQueueDTO dto)
        {
            UpdateQueue(dto);
            mBuildingEventGroup.onBuildQueueChanged.Trigger(this);
        }

        /// <summary>
        /// Updates the building without firing onChanged, unlike UpdateBuildResult and Destroy.
        /// </summary>
        private void OnPushBuildingDTO(BuildingDTO dto)
        {
            UpdateBuilding(dto);
        }

        private void OnPushBuildingResultDTO(BuildResultDTO dto)
        {
            UpdateBuildResult(dto);
            mBuildingEventGroup.onBuildQueueChanged.Trigger(this);
        }

        /// <summary>
        /// Resumes the trigger first and then stops it when auto-upgrade is off and the trigger has
        /// not completed, so the trigger keeps running only while auto-upgrade is on.
        /// </summary>
        private void OnPushBuildingAutoSettingsDTO(BuildingAutoSettingsDTO settingDTO)
        {
            this.autoUpgrade = settingDTO.autoUpgrade;

            if (this.autoUpgradeTT.IsNotNull())
            {
                this.autoUpgradeTT.Update(settingDTO.timeTrigger);
            }
            else
            {
                this.autoUpgradeTT = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.AUTO_BUILD, settingDTO.timeTrigger);
                mTimeTriggerService.AddTimeTrigger(this.autoUpgradeTT);
            }

            this.autoUpgradeTT.Continue();

            if (!this.autoUpgrade && !this.autoUpgradeTT.Completed)
            {
                this.autoUpgradeTT.Stop();
            }

            mBuildingEventGroup.onAutoBuildChanged.Trigger(this);
        }

        /// <summary>
        /// Updates the queue before the building, then fires onChanged with the building taken from
        /// the map.
        /// </summary>
        private void UpdateBuildResult(BuildResultDTO dto)
        {
            UpdateQueue(dto.buildQueue);
            Building building = GetBuilding(dto.building.itemID);
            UpdateBuilding(dto.building, building);
            mBuildingEventGroup.onChanged.Trigger(building);
        }

        /// <summary>
        /// Removes the completion handler and disposes the compiled Lua function. Clearing the
        /// field makes the next CanOpenBuildingPosNum read compile it again.
        /// </summary>
        protected override void DoStop()
        {
            mTimeTriggerEG.onCompleted.RemoveHandler(OnCompleted);
            if (mCanOpenBuildingPosNumFunc.IsNotNull())
            {
                mCanOpenBuildingPosNumFunc.Dispose();
                mCanOpenBuildingPosNumFunc = null;
            }
        }

        /// <summary>
        /// When a build queue trigger completes while auto-upgrade is on, asks the produce service
        /// to run OutputAllUntil. Every other trigger type is ignored.
        /// </summary>
        private void OnCompleted(TimeTrigger timeTrigger)
        {
            if (timeTrigger.Type == TimeTriggerType.BUILDING_QUEUE && autoUpgrade)
            {
                mProduceRS.OutputAllUntil();
            }
        }
    }
}
