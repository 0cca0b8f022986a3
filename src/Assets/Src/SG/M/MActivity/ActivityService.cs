/*
 * Holds the client-side state for activities: gift bags with their gifts, activity switches with
 * one countdown trigger each, the roulette and the soldier dial. DoStart builds the lookup tables
 * from item models, seeds them from the login game DTO, then subscribes to server pushes and
 * time-trigger completions; DoStop tears the same state down. Switch data arrives by push, by
 * RefreshActivitySwitches, or from the game DTO at start, and each path ends in
 * HandleActivitySwitchDTO. That method updates the switch and restarts its countdown, and when a
 * switch countdown completes the whole switch list is fetched again. The service also answers
 * FuncPromptService with badge counts computed from this state.
 */
using FF.IOC;
using FF.IOC.Injection;
using FF.Event;
using FF.Worker;

using System;
using System.IO;
using System.Collections.Generic;

using Assets.Src.Core.Common;
using FF;
using SLua;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.M.MActivity.Domain.Gift;
using Assets.Src.SG.M.MActivity.Domain.Switch;
using Assets.Src.SG.M.MActivity.Domain.Roulette;
using Assets.Src.SG.M.MActivity.Domain.SoldierDial;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MVip.Domain;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.M.MActivity
{
    /// <summary>
    /// Receives server pushes through AddOnPush and acts as the prompt provider for the activity
    /// and gift prompt types registered in DoStart.
    /// </summary>
    class ActivityService : PushReceiverService,FuncPromptProvider
    {
        [Inject (false)]
        private GiftRemoteService mGiftRS;
        [Inject (false)]
        private ItemService mItemService;
        [Inject (false)]
        private GameDTOHolder gameDTOHolder;
        [Inject (false)]
        private ActivityEventGroup mActivityEG;
        [Inject (false)]
        private MissionService mMissionService;
        [Inject (false)]
        private SGViewFacade ViewFacade;
        [Inject (false)]
        private SystemEventGroup mSystemEG;
        [Inject (false)]
        private ResourcesService mResService;
        [Inject (false)]
        private RouletteRemoteService mRouletteRS;
        [Inject (false)]
        private PlayerRemoteService mPlayerRS;
        [Inject (false)]
        private TimeTriggerService mTimeTriggerService;
        [Inject (false)]
        private TimeTriggerEventGroup mTimeTriggerEG;
        [Inject (false)]
        private VipService mVipService;

        /// <summary>
        /// Keyed by (int)SGActivityType and filled once in DoStart; a second model with the same
        /// type would make Dictionary.Add throw there.
        /// </summary>
        private IDictionary<int,ActivityModel> modelMap;
        /// <summary>
        /// Groups activity models by their prompt type, leaving out FuncPromptType.NULL; each list
        /// is created when its type is first seen.
        /// </summary>
        private IDictionary<FuncPromptType,IList<ActivityModel>> funcTypeMap;

        private DataSet<GiftType, GiftBag> giftBagSet = new DataSet<GiftType, GiftBag>();

        private IDictionary<int, ActivitySwitch> mSwitchDic = new Dictionary<int, ActivitySwitch>();                                              // 存储所有活动开关的表. 
        /// <summary>
        /// Uses the same item IDs as mSwitchDic, because DoStart fills both tables in one pass, so
        /// a switch found in mSwitchDic always has a trigger entry here.
        /// </summary>
        private IDictionary<int, TimeTrigger> mSwitchTriggerDic = new Dictionary<int, TimeTrigger>();                                            // 存储开关状态变化时的时间触发器

        private IList<ActivityModel> mActivityViewModelList;                                                                      // 一般显示在活动界面中的活动列表
        private IList<ActivityModel> mPeriodActivityModelList;                                                                   //显示在档期活动界面中活动列表

        public IList<ActivityModel> ActivityViewModelList {
            get {
                // Built on first use from the item models through GetModelList and then cached in
                // the field.
                if (mActivityViewModelList.IsBlank()) {
                    this.mActivityViewModelList = GetModelList(true);
                }

                return mActivityViewModelList;
            }
        }

        public IList<ActivityModel> PeriodActivityModelList {
            get {
                if (mPeriodActivityModelList.IsBlank()) {
                    this.mPeriodActivityModelList = GetModelList(false);
                }

                return mPeriodActivityModelList;
            }
        }
        /// <summary>
        /// Keeps non-abandoned models whose InActivityView equals the argument and sorts them by
        /// ascending Index; for example, indexes 3, 1, 2 come out as 1, 2, 3.
        /// </summary>
        private IList<ActivityModel> GetModelList(bool inActivityView) {
            return mItemService.GetItemModels<ActivityModel>(SGItemType.ACTIVITY).Stream()
                .Filter(i => i.InActivityView == inActivityView && !i.IsAbandoned)
                .Sort((a, b) => a.Index - b.Index).ToList();
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException when no activity model has this type.
        /// </summary>
        public ActivityModel GetModel(SGActivityType type) {
            return modelMap[(int)type];
        }

        /// <summary>
        /// Gets the models.
        /// </summary>
        /// <returns>The models.</returns>
        /// <param name="type">Type.</param>
        public IList<ActivityModel> GetModels (FuncPromptType type) {
            // Returns null, not an empty list, when no activity model uses this prompt type.
            if (funcTypeMap.ContainsKey (type)) {
                return funcTypeMap [type];
            }
            return null;
        }

        /// <summary>
        /// The checks run in order: any open switch in a multi-switch list, then the single switch,
        /// then a gift bag that is not finished, and otherwise open. An abandoned model is closed
        /// whatever the other checks give. For example, SwitchIDList [5, 7] with only switch 7 open
        /// gives true.
        /// </summary>
        public bool IsActivityOpen (SGActivityType type) {
            ActivityModel model = GetModel (type);

            bool result = true;
            if (model.HasMultiSwitch) {
                result = model.SwitchIDList.Stream ().MatchAny (i => IsActivitySwitchOpen (i));
            } else if (model.HasSwitch) {
                result = IsActivitySwitchOpen (model.SwitchID);
            } else if (model.IsGift) {
                result = !GetGiftBag (model.GiftType).IsFinish;
            }
            return result && !model.IsAbandoned;
        }

        public GiftBag GetGiftBag (GiftType type) {
            return giftBagSet.GetData (type);
        }

        /// <summary>
        /// Looks the bag up by its item ID rather than by GiftType and takes the first match in the
        /// set.
        /// </summary>
        public GiftBag GetGiftBag(int itemID) {
            return giftBagSet.Stream
                .Filter(bag => bag.ItemID == itemID).GetFirst().Value;
        }
        /// <summary>
        /// 购买礼物的接口
        /// </summary>
        /// <param name="type">Gift type.</param>
        public void BuyGift (GiftType type) {
            // Runs the purchase as a job, so the caller returns at once and the result is applied
            // when the server answers.
            JobCenter.Ins.RunJob (DoBuyGift(type));
        }

        private IEnumerator<Yieldable> DoBuyGift(GiftType type) {

            ServerResult result = mGiftRS.BuyGift(type.ToInt());

            // Yielding the result suspends the job until the server replies; Succeed is only read
            // after that.
            yield return result;
            if (result.Succeed) {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan ("COMMON_BUY_SUCCESS_PROMPT"));
                // The response body is a full gift list, applied on the same path as a pushed
                // GiftListDTO.
                HandleGiftListDTO (result.Response.GetBody<GiftListDTO> ());
            }
        }

        public void GainGift (int giftID) {
            JobCenter.Ins.RunJob (DoGainGift(giftID));
        }
        private IEnumerator<Yieldable> DoGainGift(int giftID) {
            ServerResult result = mGiftRS.GainGift(giftID);
            yield return result;

            if (result.Succeed) {
                // Marks the gift as gained, then re-sorts its bag so the bag order reflects the
                // new state.
                GetGift(giftID).SetGained();
                GetGiftBag(GetGift(giftID).Model.Type).SortGift();
            }
            // The event fires on failure as well as on success, so listeners refresh in both
            // cases.
            mActivityEG.OnGiftBagChanged.Trigger(this, GetGift(giftID).Model.Type);        
        }
        private Gift GetGift(int giftID) {
            // Resolves a gift in three steps: the gift model gives the GiftType, the type gives
            // the bag, and the bag gives the gift.
            return GetGiftBag(mItemService.GetItemModel<GiftModel>(giftID).Type).GetGift(giftID);
        }
        private void HandleGiftListDTO (GiftListDTO dto) {
            // Each gift list DTO replaces one bag's data, found by item ID; the bag is re-sorted
            // and listeners get the bag's GiftType.
            GetGiftBag(dto.itemID).Update(dto);
            GetGiftBag(dto.itemID).SortGift();
            mActivityEG.OnGiftBagChanged.Trigger(this, GetGiftBag(dto.itemID).Model.Type);
        }

        /// <summary>
        /// 刷新各种活动开关的信息
        /// </summary>
        public void RefreshActivitySwitches() {
            // Uses a callback instead of a job; the result is applied only on success, so a failed
            // call leaves the switches unchanged.
            mPlayerRS.GetActivitySwitches().SetCallback(result => {
                if (result.Succeed) {
                    HandleActivitySwitchListDTO(result.Response.GetBody<ActivitySwitchListDTO>());
                }
            });
        }
        private void HandleActivitySwitchListDTO(ActivitySwitchListDTO dto) {
            if (dto.IsNotNull()) {
                // Each switch is updated without raising its own event, and one OnSwitchChanged is
                // raised after the whole batch.
                dto.swithesList.Stream().ForEach(switchDTO => HandleActivitySwitchDTO(switchDTO, false));
                mActivityEG.OnSwitchChanged.Trigger(this);
            }
        }
        /// <summary>
        /// 处理收到推送与主动取开关信息结果的通用方法
        /// </summary>
        /// <param name="dto">Dto.</param>
        private void HandleActivitySwitchDTO(ActivitySwitchDTO dto, bool triggerEvent = true) {
            ActivitySwitch target = GetActivitySwitch(dto.itemID);
            //这里的接受数据相当于重新检查某开关的总时长 然后把里面的倒计时置空等待重新计时
            if (target.IsNotNull()) {
                target.Update(dto);

                // The countdown is cleared on every update and restarted below only for an open
                // switch, so a closed switch keeps no pending countdown.
                mSwitchTriggerDic[target.ItemID].Clear();
                if (target.IsOpen) {
                    // Remaining time is EndTime minus the current game time, and total time is the
                    // switch's full span. For example, StartTime 1000, EndTime 5000 and game time
                    // 2000 give a remaining time of 3000 and a total of 4000.
                    long nowTime = target.EndTime - GameClock.GameTime;
                    long totalTime = (target.EndTime - target.StartTime);
                    mSwitchTriggerDic[target.ItemID].Update(nowTime, nowTime, totalTime, totalTime);
                } 
                if (triggerEvent) {
                    mActivityEG.OnSwitchChanged.Trigger (this);
                }
            } else {
                // A DTO for an unknown item ID only logs an error; no switch or trigger is
                // touched.
                this.Error ("找不到指定开关 --> ItemID : {0}", dto.itemID);
            }
        }

        /// <summary>
        /// 拿取某类型的开关实例 , 目前只应用于时间类的开关
        /// </summary>
        /// <returns>The open activity.</returns>
        /// <param name="type">Type.</param>
        public ActivitySwitch GetOneActivitySwitch(ActivitySwitchType type) {
            // Returns the first switch of the type whether it is open or not, taken in the order
            // the dictionary lists its values.
            return mSwitchDic.Values.Stream()
                .Filter(i => i.Model.SwitchType == type).GetFirst().Value;
        }

        /// <summary>
        /// 指定开关ID 从活动开关表中拿取开关实例
        /// </summary>
        /// <returns>The activity switch.</returns>
        /// <param name="itemID">Item I.</param>
        public ActivitySwitch GetActivitySwitch(int itemID) {
            // When the ID is missing, this shows an error in the editor and returns null, so
            // callers have to handle null.
            if (mSwitchDic.ContainsKey(itemID)) {
                return mSwitchDic[itemID];
            }
            CommonExtensions.ShowErrorInEditor(this, "不存在此开关, ItemID --> {0}", itemID);

            return null;
        }

        public bool IsActivitySwitchOpen(int itemID) {
            // An unknown ID yields false; the && short-circuits, so the second lookup only runs
            // when the first one found the switch.
            return GetActivitySwitch(itemID).IsNotNull() && GetActivitySwitch(itemID).IsOpen;
        }

        /// <summary>
        /// 指定开关id 查看开关实例是否存在以及拿取该开关多态开关状态
        /// </summary>
        /// <returns><c>true</c>, if get activity switch was tryed, <c>false</c> otherwise.</returns>
        /// <param name="itemID">Item I.</param>
        /// <param name="result">Result.</param>
        public bool TryGetActivitySwitch(int itemID, out ActivitySwitch result) {
            // Unlike GetActivitySwitch, a missing ID here shows no error and simply returns false.
            return mSwitchDic.TryGetValue(itemID, out result);
        }
        /// <summary>
        /// 拿取某种活动是否存在开关的标志位
        /// </summary>
        /// <returns><c>true</c>, if open activity switch was held, <c>false</c> otherwise.</returns>
        /// <param name="type">Type.</param>
        public bool HasOpenActivitySwitch(ActivitySwitchType type) {
            // True when at least one switch of this type is currently open.
            return mSwitchDic.Values.Stream()
                           .Filter(i => i.IsOpen && i.Model.SwitchType == type).Count() > 0;
        }

        /// <summary>
        /// Created in DoStart; it is null until then, so the roulette methods need the service to
        /// have started.
        /// </summary>
        public ActivityRoulette Roulette {
            get;
            private set;
        }

        public void GetRoulette() {
            CommonExtensions.RunAsJob(DoGetRoulette());
        }

        private IEnumerator<Yieldable> DoGetRoulette() {
            ServerResult result = mRouletteRS.GetRoulette();
            yield return result;

            if (result.Succeed) {
                HandleRouletteDTO(result.Response.GetBody<RouletteDTO>());
            }
        }

        public void HandleRouletteDTO(RouletteDTO dto) {
            Roulette.Update(dto);
            // After the server data is applied, the roulette counts are refreshed from the current
            // free and paid resource totals.
            UpdateRouletteTimes();
        }

        public void UpdateRouletteTimes() {
            Roulette.Update(GetResNum(Roulette.Model.FreeResType), GetResNum(Roulette.Model.ResType));
        }

        public SoldierDial SoldierDial {
            get;
            private set;
        }

        public void HandleSoldierDialResultDTO(SoldierDialResultDTO dto) {
            // The item list is rebuilt from scratch on each result; each entry takes its grid list
            // and an award list made by the item service.
            SoldierDial.ItemList.Clear();
            dto.itemList.Stream().ForEach(i => {
                SoldierDialItem item = new SoldierDialItem();
                item.Update(i.gridList, mItemService.CreateAwardList(i.award));

                SoldierDial.ItemList.Add(item);
            });
        }

        protected override IEnumerator<Yieldable> DoStart() {
            // The item-model streams and the two lookup maps are prepared between Transfer and
            // TransferEnd; the streams are only consumed after TransferEnd.
            yield return Jobs.Transfer("ASSISTANT");

            var giftBagStream = mItemService.GetItemModelStream<GiftBagModel>(SGItemType.GIFT_LIST);
            var giftModelStream = mItemService.GetItemModelStream<GiftModel>(SGItemType.GIFT);
            var rouletteModel = mItemService.GetItemModel<RouletteModel>(SGItemType.ROULETTE.ToInt());

            modelMap = new Dictionary<int,ActivityModel>();
            funcTypeMap = new Dictionary<FuncPromptType, IList<ActivityModel>>();
            mItemService.GetItemModelStream<ActivityModel>(SGItemType.ACTIVITY).ForEach(i => {
                modelMap.Add((int)i.Type, i);

                if (i.FuncPromptType != FuncPromptType.NULL) {
                    IList<ActivityModel> list;
                    if (!funcTypeMap.TryGetValue(i.FuncPromptType, out list)) {
                        list = new List<ActivityModel>();
                        funcTypeMap.Add(i.FuncPromptType, list);
                    }
                    list.Add(i);
                }
            });


            yield return Jobs.TransferEnd();

            // Bags have to exist before gifts are added, because each gift finds its bag by its
            // model's GiftType.
            giftBagStream.ForEach(model => {
                giftBagSet.AddData(new GiftBag(model));
            });
            giftModelStream.ForEach(model => {
                GetGiftBag(model.Type).AddGift(new Gift(model, mItemService.CreateAwardList(model.Awards)));
            });

            // The gift state from the login game DTO is applied only after every bag holds its
            // gifts, so Update has the gifts to work on.
            gameDTOHolder.GameDTO.giftList.Stream ().ForEach (dto => HandleGiftListDTO (dto));

            Roulette = new ActivityRoulette(rouletteModel);
            // Each switch gets an empty ACTIVITY_SWITCH trigger registered with the time trigger
            // service; HandleActivitySwitchDTO starts that trigger later if the switch is open.
            mItemService.GetItemModels<ActivitySwitchModel>(SGItemType.ACTIVITY_SWITCH).Stream()
                .ForEach(i => {
                    //插入开关实例到开关表
                mSwitchDic.Add(i.ItemID, new ActivitySwitch(i));

                //插入相应于开关的时间触发器
                mSwitchTriggerDic.Add(i.ItemID, TimeTrigger.ForEmpty(TimeTriggerType.ACTIVITY_SWITCH));
                mTimeTriggerService.AddTimeTrigger(mSwitchTriggerDic[i.ItemID]);
            });

            // Seeds the switches from the game DTO without raising events, skipping null entries.
            if (gameDTOHolder.GameDTO.activitySwitchList.IsNotNull()) {
                gameDTOHolder.GameDTO.activitySwitchList.swithesList.Stream ().Filter (FFExtensions.IsNotNull).ForEach (i => {
                    HandleActivitySwitchDTO (i, false);
                });
            }

            SoldierDial = new SoldierDial(mItemService.GetItemModel<SoldierDialModel>(SGItemType.SOLDIER_DIAL.ToInt()));

            // Push handlers are added only after the initial seeding, so pushed DTOs find existing
            // bags and switches; a switch push raises OnSwitchChanged.
            AddOnPush<GiftListDTO> (dto => HandleGiftListDTO (dto));
            AddOnPush<ActivitySwitchDTO>(dto => HandleActivitySwitchDTO (dto, true));

            // The prompt types registered here are the ones GetFuncPromptValue handles; any other
            // type would get 0 from it.
            FuncPromptService.Ins.RegisterProvider(this
                , FuncPromptType.ACTIVITY,FuncPromptType.INVEST_GIFT
                , FuncPromptType.LEVEL_GIFT,FuncPromptType.OPEN_GIFT,FuncPromptType.TAKE_MEAL
                ,FuncPromptType.COUNT_PAY_GIFT,FuncPromptType.ROULETTE
                ,FuncPromptType.ROB_CITY,FuncPromptType.PERIOD_ACTIVITY,FuncPromptType.VIP_GIFT);

            // Recomputes the roulette counts once the system reports that boot has finished.
            mSystemEG.onBootFinish.AddHandler (() => UpdateRouletteTimes ());

            // The filter lets only ACTIVITY_SWITCH triggers through, so any switch countdown
            // ending fetches the full switch list again from the server.
            mTimeTriggerEG.onCompleted.AddHandler(OnTimeTriggerCompleted, priority: 0, dispatchOnce: false).Filter(timeTrigger => {
                    return timeTrigger.Type == TimeTriggerType.ACTIVITY_SWITCH;
                });

            InitLua();
        }

        void OnTimeTriggerCompleted () {
            RefreshActivitySwitches ();
        }

        protected override void DoStop() {
            funcTypeMap.Clear();
            modelMap.Clear();
            giftBagSet.Clear();
            mSwitchDic.Clear();
            // Each trigger is removed from the time trigger service before the table is cleared.
            mSwitchTriggerDic.Values.Stream().ForEach(i => i.Remove());
            mSwitchTriggerDic.Clear();

            if (this.mActivityViewModelList != null) {
                this.mActivityViewModelList.Clear();
            }
            if (this.mPeriodActivityModelList != null) {
                this.mPeriodActivityModelList.Clear();
            }

            mTimeTriggerEG.onCompleted.RemoveHandler(OnTimeTriggerCompleted);
        }

        /// <summary>
        /// ACTIVITY and PERIOD_ACTIVITY add up the counts of their view lists. Every other type
        /// returns 0 unless at least one activity model with that prompt type is open. TAKE_MEAL
        /// counts finished meal missions, so three missions with two finished give 2. ROULETTE adds
        /// the free and paid resource totals, and VIP_GIFT counts unbought gifts whose VIP level is
        /// at or below the player's.
        /// </summary>
        public int GetFuncPromptValue (FuncPromptType type) {

            if (type == FuncPromptType.ACTIVITY) {
                return GetActivityModelsPromptValue(ActivityViewModelList);
            } else if (type == FuncPromptType.PERIOD_ACTIVITY) {
                return GetActivityModelsPromptValue(PeriodActivityModelList);
            } else if (GetModels (type).Stream().MatchAny(i => IsActivityOpen(i.Type))) {
                if (type == FuncPromptType.INVEST_GIFT) {
                    return GetGiftFuncPrompteValue (GiftType.GROW_GIFT);
                    // 出现等级奖励和开服奖励表现都差不多, 写法统一一起
                } else if (type == FuncPromptType.LEVEL_GIFT) {
                    return GetGiftFuncPrompteValue (GiftType.LEVEL_GIFT);
                } else if (type == FuncPromptType.OPEN_GIFT) {
                    return GetGiftFuncPrompteValue (GiftType.STAR_SERVER_GIFT);
                } else if (type == FuncPromptType.COUNT_PAY_GIFT) {
                    return GetGiftFuncPrompteValue (GiftType.COUNT_PAY_GIFT);
                } else if (type == FuncPromptType.ROB_CITY) {
                    return GetGiftFuncPrompteValue (GiftType.ROB_CITY);
                } else if (type == FuncPromptType.TAKE_MEAL) {
                    int result = 0;
                    ActivityModel model = GetModel (SGActivityType.TAKE_MEAL);
                    Mission mission;
                    for (int i = 0; i < model.MealMissionList.Count; ++i) {
                        int missionID = model.MealMissionList [i];
                        if (mMissionService.GetMission (missionID, out mission) && mission.IsFinished) {
                            ++result;
                        }
                    }
                    return result;
                } else if (type == FuncPromptType.ROULETTE) {
                    // Convert.ToInt32 throws OverflowException when the summed long is outside the
                    // int range.
                    return Convert.ToInt32 (GetResNum (Roulette.Model.FreeResType) + GetResNum (Roulette.Model.ResType));
                } else if (type == FuncPromptType.VIP_GIFT) {
                    IList<VipGift> vipGiftList = mVipService.GetVipGiftList ();
                    int num = 0;
                    for (int i = 0; i < vipGiftList.Count; ++i) {
                        if (!vipGiftList [i].Buyed && mVipService.VipLevel >= vipGiftList [i].VipLevel) {
                            ++num;
                        }
                    }
                    return num;
                }
            }
            return 0;
        }
        /// <summary>
        /// Only open activities count. A mission gift adds its finished missions of its mission
        /// type; any other model asks FuncPromptService for its own prompt type, which may call
        /// back into this provider.
        /// </summary>
        private int GetActivityModelsPromptValue(IList<ActivityModel> modelList) {
            int result = 0;
            for (int i = 0; i < modelList.Count; ++i) {
                ActivityModel model = modelList[i];
                if (IsActivityOpen (model.Type)) {
                    if (model.IsMissionGift) {
                        result += FuncPromptService.Ins.GetMissionCount (model.MissionType, MissionState.FINISHED);

                    } else if (model.FuncPromptType != FuncPromptType.NULL) {
                        result += FuncPromptService.Ins.GetValue (model.FuncPromptType);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// The count comes from the bag's CountCanGain for the given gift type.
        /// </summary>
        private int GetGiftFuncPrompteValue (GiftType type) {
            return GetGiftBag (type).CountCanGain ();
        }

        private long GetResNum (ResourcesType type) {
            return mResService.GetResourceNum (type);
        }

        /// <summary>
        /// The Lua chunk defines a global switchHelper and returns a setter for it; calling the
        /// setter with an ActivitySwitchHelper over this service lets Lua scripts reach the service
        /// through switchHelper.
        /// </summary>
        private void InitLua()
        {
            string setStr = @"

                switchHelper = {}

                function setSwitchHelper(v)
                    switchHelper = v
                end

                return setSwitchHelper
            ";

            LuaFunction setHelperFunc = LuaUtils.MakeFunc(setStr);
            setHelperFunc.call(new ActivitySwitchHelper(this));
        }
    }
}
