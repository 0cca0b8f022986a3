/*
 * Drives the home screen. It turns button taps into view openings, first checking any system-entry
 * gate, and keeps the shared HomeViewData in step with the player, resource, mission, activity,
 * legion and world services. OnViewLoad subscribes to building state changes, which stay
 * subscribed until OnViewUnload. Everything else is tied to activation: OnViewActivated refreshes
 * all panels, starts four looping jobs and adds the event handlers, and OnViewDeactivate cancels
 * those jobs and removes the same handlers. The jobs poll the world quest, chat, notices and entry
 * queues on fixed intervals, while the event handlers rerun the matching Update methods.
 */
using System;
using System.Collections.Generic;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using FF.Common.Stream;
using Common = FF.Worker.Jobs;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MVip;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MHome.Domain;
using Assets.Src.SG.M.MChat;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPayPlan;
using Assets.Src.SG.M.MTimeAward;
using Assets.Src.SG.M.MDailyLogin;
using Assets.Src.SG.M.MActivity;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.M.MGuide;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MStagedActivity;
using Assets.Src.SG.M.MStagedActivity.Domain;

namespace Assets.Src.SG.M.MHome.View
{
    class HomePresenter : Presenter
    {
        [Inject]
        private ViewService mViewService;
        [Inject]
        private ResourcesService rs;
        [Inject]
        private PlayerService ps;
        [Inject]
        private HomeViewData homeViewData;
        [Inject]
        private ResourcesEventGroup mREG;
        [Inject]
        private ChatService mChatService;
        [Inject]
        private HomeViewData mViewData;
        [Inject]
        private BuildingService mBuildingService;
        [Inject]
        private ProductionService mProductionService;
        [Inject]
        private TimeTriggerService mTimeTriggerService;
        [Inject]
        private BattleService mBattleService;
        [Inject]
        private ResourcesService mRS;
        [Inject]
        private VipService mVS;
        [Inject]
        private WorldService mWorldService;
        [Inject]
        private WorldEventGroup mWEG;
        [Inject]
        private TimeTriggerEventGroup mTTEG;
        [Inject]
        private MissionService mMS;
        [Inject]
        private MissionEventGroup mMEG;
        [Inject]
        private PlayerEventGroup mPEG;
        [Inject]
        private ItemService mItemService;
        /// <summary>
        /// Resource buildings that moved from NONE to BUILDABLE since the last clear. The first
        /// element is the spot the camera jumps to in GOTOBuildableBuilding.
        /// </summary>
        private IList<Building> newBuildableBuildingList = new List<Building>();
        [Inject]
        private BuildingEventGroup mBuildingEG;
        [Inject]
        private TimeAwardService mTAS;
        [Inject]
        private TimeAwardEventGroup mTAEG;
        [Inject]
        private DailyLoginService mDLS;
        [Inject]
        private DailyLoginEventGroup mDLEG;
        [Inject]
        private PayPlanService mPPS;
        [Inject]
        private ActivityService mAS;
        [Inject]
        private LegionService mLS;
        [Inject]
        private LegionEventGroup mLEG;
        [Inject]
        private ActivityEventGroup mAEG;
        [Inject]
        private PayPlanEventGroup mPPEG;
        [Inject]
        private GuideService mGS;
        [Inject]
        private StagedActivityService mSAS;
        [Inject]
        private StagedActivityEventGroup mSAEG;

        /// <summary>
        /// The order here is the order in which UpdateResource fills ResItemList entries, one entry
        /// per type.
        /// </summary>
        static readonly ResourcesType[] resourcesTypes = new ResourcesType[]{
			ResourcesType.IRON, ResourcesType.WOOD, ResourcesType.FOOD, ResourcesType.GOLD, ResourcesType.SILVER,
			ResourcesType.BOOM
		};

        /// <summary>
        /// Full candidate list for the horizontal activity bar. UpdateActivity copies it before
        /// pruning closed entries, so this static list is only read.
        /// </summary>
        static List<HomeOPType> activityEntryTypes_H = new List<HomeOPType> { 
			HomeOPType.ACTIVITY, HomeOPType.OSRANK, HomeOPType.FIRST_CHARGE,
			HomeOPType.INVEST_GIFT, HomeOPType.OSACTIVITY, HomeOPType.ACTIVITY_PERIOD, HomeOPType.PAID_BACK
		};

        /// <summary>
        /// Full candidate list for the vertical activity column. UpdateActivity copies and prunes
        /// it the same way as the horizontal list.
        /// </summary>
        static List<HomeOPType> activityEntryTypes_V = new List<HomeOPType> { 
			HomeOPType.POWER_AWARD, HomeOPType.DAILY_LOGIN, HomeOPType.ONLINE_AWARD, HomeOPType.DRAW_EQUIP, HomeOPType.TREASURE
		};

        /*************************************************************/
        #region HomeOperate

        public void HomeOperate(HomeOPType type)
        {
            // Types that have a SystemEntryModel must pass the SYSTEM_ENTRY_OPEN action check.
            // Types without one are acted on at once.
            if (HasEntryModel(type))
            {
                var result = mItemService.TryToDoAction(LocalAction.SYSTEM_ENTRY_OPEN, GetEntryModel(type));
                if (result.Satisfied)
                {
                    DoHomeOperate(type);
                }
                else
                {
                    // On refusal, the prompt describes the first demand whose result is not
                    // satisfied. GetFirst().Value is read with no check, so it depends on a failed
                    // action carrying at least one unsatisfied demand.
                    ViewFacade.OpenPrompt(SGDemandTypes.GetNotSatisfyDemandDesc(result.DemandResults.Stream().Filter(r => !r.Satisfied).GetFirst().Value));
                }
            }
            else
            {
                DoHomeOperate(type);
            }
        }

        /// <summary>
        /// Lazy cache of system-entry gates, looked up by HomeOPType. It is built on the first
        /// lookup and not rebuilt while this presenter lives.
        /// </summary>
        private DataSet<HomeOPType, SystemEntryModel> entrySet = null;
        private bool HasEntryModel(HomeOPType type)
        {
            if (entrySet.IsNull())
            {
                entrySet = new DataSet<HomeOPType, SystemEntryModel>();
                // Every SYSTEM_ENTRY item model is added. The DataSet derives each key, and
                // lookups then query it by HomeOPType.
                mItemService.GetItemModels<SystemEntryModel>(SGItemType.SYSTEM_ENTRY).Stream().ForEach(model => entrySet.AddData(model));
            }
            return entrySet.HasData(type);
        }

        private bool IsEntryOpen(HomeOPType type)
        {
            // Short-circuit: an ungated type counts as open without calling TryToDoAction. A gated
            // type reports the action result.
            return !HasEntryModel(type) || mItemService.TryToDoAction(LocalAction.SYSTEM_ENTRY_OPEN, GetEntryModel(type)).Satisfied;
        }

        private SystemEntryModel GetEntryModel(HomeOPType type)
        {
            // Returns null for ungated types. HomeOperate calls this only after HasEntryModel
            // returned true.
            if (HasEntryModel(type))
            {
                return entrySet.GetData(type);
            }
            return null;
        }

        /// <summary>
        /// Power value last drawn into PowerInfo by UpdatePlayerInfo. Because it starts at 0, the
        /// first call with nonzero power fills the list, while a power of 0 leaves it untouched
        /// there.
        /// </summary>
        private long mLastPower = 0;
        private void DoHomeOperate(HomeOPType type)
        {
            // Maps each home button type to its action. A type with no case here does nothing.
            switch (type)
            {
                case HomeOPType.PLAYER_INFO: ViewFacade.OpenPlayerInfo(); break;
                case HomeOPType.CAMPAIGN: ViewFacade.OpenCampaign(); break;
                case HomeOPType.WAREHOUSE_RESERVE: ViewFacade.OpenWarehouseReserve(); break;
                case HomeOPType.VIP: ViewFacade.OpenVip(); break;
                case HomeOPType.PACKAGES: ViewFacade.OpenPackages(); break;
                case HomeOPType.SHOP: ViewFacade.OpenShop(); break;
                case HomeOPType.DRAW_EQUIP: ViewFacade.OpenDrawEquip(); break;
                case HomeOPType.TREASURE: ViewFacade.OpenTreasure(); break;
                case HomeOPType.RANK: ViewFacade.OpenRank(SGRankType.PLAYER_POWER_RANK); break;
                case HomeOPType.MISSION: ViewFacade.OpenMission(0); break;
                case HomeOPType.CHAT: ViewFacade.OpenChat(); break;
                case HomeOPType.FRIEND: ViewFacade.OpenFriend(); break;
                case HomeOPType.MAIL: ViewFacade.OpenMail(); break;
                case HomeOPType.OPTIONS: ViewFacade.OpenOptions(); break;
                // Troop view targeted at the main city's defence, labelled with the player's own
                // Col/Row and opened with index 0. OpenTroopQuest builds the same target but
                // passes 1.
                case HomeOPType.TROOPS: ViewFacade.OpenTroop(TroopTarget.CreateTroopTargetForCityDef(
                    CommonExtensions.GetLan("TROOP_TARGET_MAIN_CITY").Formatx(mWorldService.MyPosition.Col,
                    mWorldService.MyPosition.Row)), 0); break;
                case HomeOPType.HELP: ViewFacade.OpenHelp(); break;
                case HomeOPType.ACADEME: OpenAcademe(); break;
                case HomeOPType.BARRACK: OpenBarrack(); break;
                case HomeOPType.BUILDING_INFO: ViewFacade.OpenPlayerBuildingInfo(); break;
                case HomeOPType.BUILD_POS: BuyBuildingPos(); break;
                case HomeOPType.GRAND_COUNCIL: OpenGrandCouncil(); break;
                case HomeOPType.GAIN: ViewFacade.OpenGain(); break;
                case HomeOPType.ACTIVITY: ViewFacade.OpenActivity(); break;
                case HomeOPType.RECHARGE: ViewFacade.OpenPayPlan(); break;
                case HomeOPType.FIRST_CHARGE: ViewFacade.OpenFirstCharge(); break;
                case HomeOPType.SIGN: ViewFacade.OpenActivity(SGActivityType.OPEN_SERVER_GIFT); break;
                case HomeOPType.WORLD: mWorldService.ChangeaWorldState(WorldState.MAIN_CITY); break;
                case HomeOPType.MAIN_CITY: mWorldService.ChangeaWorldState(WorldState.OVERSEAS); break;
                case HomeOPType.MISSION_TIPS: DoMission(); break;
                case HomeOPType.ASSISTER: ViewFacade.OpenAssistant(); break;
                case HomeOPType.ONLINE_AWARD: ViewFacade.OpenTimeAward(TimeAwardType.ONLINE); break;
                case HomeOPType.POWER_AWARD: ViewFacade.OpenTimeAward(TimeAwardType.TOMORROW_POWER); break;
                case HomeOPType.DAILY_LOGIN: ViewFacade.OpenDailyLogin(); break;
                case HomeOPType.OSACTIVITY: ViewFacade.OpenOSActivity(); break;
                case HomeOPType.COUNT_PAY_GIFT: ViewFacade.OpenActivity(SGActivityType.COUNT_PAY_GIFT); break;
                case HomeOPType.LEGION: ViewFacade.OpenLegionIntroduction(); break;
                case HomeOPType.ACTIVITY_PERIOD: ViewFacade.OpenActivityPeriod(); break;
                case HomeOPType.OSRANK: ViewFacade.OpenOSRank(); break;
                case HomeOPType.INVEST_GIFT: ViewFacade.OpenActivity(SGActivityType.INVEST_PLAN); break;
                case HomeOPType.PAID_BACK: ViewFacade.OpenPaidBack(); break;
            }
        }

        /// <summary>
        /// Picks the top main mission and either claims its award when finished or runs its link
        /// operation to take the player toward it. It uses the same ordering as UpdateMission, so
        /// it acts on the mission the panel shows.
        /// </summary>
        private void DoMission()
        {
            var missions = mMS.GetMissions(SGMissionType.MAIN);

            var mission = missions.Sort((a, b) =>
            {
                if (a.State != b.State)
                {
                    // Descending by numeric State: for states 2 and 1 the result is 1 - 2 = -1, so
                    // the mission with state 2 sorts first.
                    return (int)b.State - (int)a.State;
                }
                // Within equal states, lower Weight first: weights 3 and 5 give 3 - 5 = -2, so
                // weight 3 leads. The cast requires main-mission models.
                return ((MainMissionModel)a.Model).Weight - ((MainMissionModel)b.Model).Weight;
            }).GetFirst().Value;

            if (mission.IsFinished)
            {
                mMS.ReceiveAward(mission.ItemID);
            }
            else
            {
                mMS.DoLinkOperation(((MainMissionModel)mission.Model).ViewParamsList);
            }
        }

        private void BuyBuildingPos()
        {
            mBuildingService.BuyBuildingPos();
        }

        private void OpenAcademe()
        {
            // Opens the tech tab of the first ACADEMY building in the service's list.
            ViewFacade.OpenAcademeTechTab(mBuildingService.GetBuildingList(BuildingType.ACADEMY).Stream().GetFirst().Value);
        }

        private void OpenBarrack()
        {
            // Only built barracks are considered. If every one is producing, the barrack whose
            // current task ends soonest is chosen. Otherwise the first idle one is chosen.
            IList<Building> buildings = mBuildingService.GetBuildingList(BuildingType.BARRACKS).Stream().Filter(b => b.Builded).ToList();
            if (buildings.Stream().MatchAll(b => mProductionService.CheckInProduction(b.Model.ProducerID)))
            {
                // The comparator returns 1 (a is larger) when b's remaining time is no greater
                // than a's, so Min yields the smallest remaining time. Example: a has 30 and b has
                // 10, so a ranks larger and b is opened.
                ViewFacade.OpenBarracksProduceTab(buildings.Stream().Min((a, b) => (mProductionService.GetProducer(b.Model.ProducerID).GetTaskInProduction().TotalRemain <=
                      mProductionService.GetProducer(a.Model.ProducerID).GetTaskInProduction().TotalRemain) ? 1 : -1).Value);
            }
            else
            {
                // At least one built barrack is idle here, so the filter finds one.
                ViewFacade.OpenBarracksProduceTab(buildings.Stream().Filter(b => !mProductionService.CheckInProduction(b.Model.ProducerID)).GetFirst().Value);
            }
        }

        private void OpenGrandCouncil()
        {
            ViewFacade.OpenGrandCouncil(mBuildingService.GetBuildingList(BuildingType.GRAND_COUNCIL).Stream().GetFirst().Value);
        }

        #endregion

        /*************************************************************/
        #region buildable building

        private void OnBuildingStateChanged(Building building, BuildingState oldState)
        {
            // Only resource buildings reach here, because of the filter set in OnViewLoad. A NONE
            // to BUILDABLE change queues the building and shows the indicator.
            if (oldState == BuildingState.NONE && building.State == BuildingState.BUILDABLE)
            {
                newBuildableBuildingList.Add(building);
                mViewData.IsShowNewBuildableBuilding.Value = true;
            }
            else if (building.State == BuildingState.BUILDED)
            {
                // Any resource building becoming BUILDED clears the whole pending list and hides
                // the indicator.
                ClearNewBuildableBuildingList();
            }
        }

        /// <summary>
        /// The list and the IsShowNewBuildableBuilding flag are changed together so the indicator
        /// matches the list.
        /// </summary>
        public void ClearNewBuildableBuildingList()
        {
            newBuildableBuildingList.Clear();
            mViewData.IsShowNewBuildableBuilding.Value = false;
        }

        public void GOTOBuildableBuilding()
        {
            // Focuses the earliest queued building, then clears everything, so one tap dismisses
            // all pending notices.
            if (newBuildableBuildingList.IsNotBlank())
            {
                mWorldService.FocusAbsolutePos(newBuildableBuildingList[0].Model.Pos);
            }
            ClearNewBuildableBuildingList();
        }
        #endregion

        /*************************************************************/
        #region LifeCycle

        public override void OnViewLoad(object[] args)
        {
            // The world position and area are seeded once per load, not on each activation.
            UpdateWorldPos();
            // Subscribed for the loaded lifetime, unlike the activation handlers, so buildable
            // notices still collect while the view is inactive. The filter passes only resource
            // buildings.
            mBuildingEG.onStateChanged.AddHandler(OnBuildingStateChanged)
                 .Filter((building, oldState) => building.Model.IsResourceBuilding);// as Resource building

            // Stamping the notice time with the current game time makes NoticeChatList accept only
            // notices newer than this load.
            mChatService.LastPromptNoticeTime = GameClock.GameTime;
            // Level threshold that UpdatePlayerInfo compares against to decide whether the mission
            // effect shows.
            missionLevel = (int)Local.Ins["HOME_MISSION_EFFECT_LEVEL"];
        }

        private int missionLevel;

        public override void OnViewActivated()
        {
            // Full refresh on activation, because no activation handler was attached while the
            // view was inactive.
            UpdatePlayerInfo();
            UpdateResource();
            UpdateMission();
            UpdateActivity();
            UpdateLegion();
            UpdateCapitalWar();

            // ShowCity is set before the jobs start, because PromptNotice and UpdateCapitalWar
            // read it.
            mViewData.ShowCity.Value = mWorldService.State == WorldState.MAIN_CITY;
            mChatService.LastPromptChatTime = GameClock.GameTime;

            // Four looping jobs start here. OnViewDeactivate cancels each and nulls its field, so
            // activation and deactivation must alternate.
            chatPromptJob = JobCenter.Ins.RunJob(PromptChat());
            noticePromptJob = JobCenter.Ins.RunJob(PromptNotice());
            entryJob = JobCenter.Ins.RunJob(UpdateEntryQueueVD());
            checkWorldQuestJob = CheckWorldQuestTask().RunAsJob();

            // Each AddHandler below has a matching RemoveHandler in OnViewDeactivate. A new
            // subscription needs its removal added there too.
            mREG.onResourcesChanged.AddHandler(OnResourcesChangedHandler);
            mWEG.onWorldStateChanged.AddHandler(OnWorldStateChangedHandler);
            mMEG.onMissionChanged.AddHandler(MissionChangedHandler);
            mMEG.onMissionReceiveAwardSucc.AddHandler(MissionReceiveAwardSucc);
            mPEG.onPowerChanged.AddHandler(OnPowerChanged);
            mPEG.onPlayerChanged.AddHandler(OnPlayerChanged);
            mTTEG.onStep.AddHandler(OnStep);
            mTAEG.onTimeAwardChanged.AddHandler(OnTimeAwardChanged);
            mDLEG.onDailyLoginAppeard.AddHandler(OnDailyLoginAppeard);
            mLEG.onLegionChanged.AddHandler(LegionChangedHandler);
            mAEG.OnSwitchChanged.AddHandler(OnSwitchChanged);
            mSAEG.onStagedActivityChanged.AddHandler(OnStagedActivityChanged);
            mPPEG.onReceivePaidBackSucc.AddHandler(OnReceivePaidBackSucc);
        }

        private void OnStagedActivityChanged()
        {
            UpdateCapitalWar();
        }

        private void OnReceivePaidBackSucc()
        {
            UpdateActivity();
        }

        private void MissionReceiveAwardSucc()
        {
            UpdateActivity();
        }

        private void OnSwitchChanged()
        {
            UpdateActivity();
        }

        private void LegionChangedHandler()
        {
            UpdateLegion();
        }

        private void OnTimeAwardChanged()
        {
            UpdateActivity();
        }

        private void OnDailyLoginAppeard()
        {
            UpdateActivity();
        }

        /// <summary>
        /// Only online-award and power-award ticks matter. Their countdown text is updated in place
        /// on the existing vertical entries without rebuilding the list. Entries that
        /// UpdateActivity pruned are simply absent.
        /// </summary>
        private void OnStep(TimeTrigger timeTrigger)
        {
            if (timeTrigger.Type == TimeTriggerType.ONLINE_AWARD || timeTrigger.Type == TimeTriggerType.POWER_AWARD)
            {
                homeViewData.ActivityListV.ForEach((act, index) =>
                {
                    if ((HomeOPType)act.Type == HomeOPType.ONLINE_AWARD)
                    {
                        act.Info.Value = mTAS.OnlineAward.TimeTrigger.CurrRemain.FormatTimeSpan(false);
                    }
                    else if ((HomeOPType)act.Type == HomeOPType.POWER_AWARD)
                    {
                        act.Info.Value = mTAS.PowerAward.TimeTrigger.CurrRemain.FormatTimeSpan(false);
                    }
                });
            }
        }

        private void MissionChangedHandler()
        {
            // A mission change touches the mission panel and also the activity entries, because
            // OSACTIVITY and OSRANK visibility depend on mission lists.
            UpdateMission();
            UpdateActivity();
        }
        public override void OnViewDeactivate()
        {
            // Each job is cancelled before its field is cleared. The next OnViewActivated assigns
            // fresh jobs.
            chatPromptJob.Cancel();
            chatPromptJob = null;
            noticePromptJob.Cancel();
            noticePromptJob = null;
            entryJob.Cancel();
            entryJob = null;
            checkWorldQuestJob.Cancel();
            checkWorldQuestJob = null;

            mREG.onResourcesChanged.RemoveHandler(OnResourcesChangedHandler);
            mWEG.onWorldStateChanged.RemoveHandler(OnWorldStateChangedHandler);
            mMEG.onMissionChanged.RemoveHandler(MissionChangedHandler);
            mMEG.onMissionReceiveAwardSucc.RemoveHandler(MissionReceiveAwardSucc);
            mPEG.onPowerChanged.RemoveHandler(OnPowerChanged);
            mPEG.onPlayerChanged.RemoveHandler(OnPlayerChanged);
            mTTEG.onStep.RemoveHandler(OnStep);
            mTAEG.onTimeAwardChanged.RemoveHandler(OnTimeAwardChanged);
            mDLEG.onDailyLoginAppeard.RemoveHandler(OnDailyLoginAppeard);
            mLEG.onLegionChanged.RemoveHandler(LegionChangedHandler);
            mAEG.OnSwitchChanged.RemoveHandler(OnSwitchChanged);
            mSAEG.onStagedActivityChanged.RemoveHandler(OnStagedActivityChanged);
            mPPEG.onReceivePaidBackSucc.RemoveHandler(OnReceivePaidBackSucc);
        }

        public override void OnViewUnload()
        {
            // The base unload runs first, then the building handler added in OnViewLoad is
            // removed.
            base.OnViewUnload();
            mBuildingEG.onStateChanged.RemoveHandler(OnBuildingStateChanged);
        }

        #endregion

        /*************************************************************/
        #region Check quest task

        private IEnumerator<Yieldable> CheckWorldQuestTask()
        {
            // Polls the current world quest once per second for as long as the job runs, and
            // derives the quest buttons and their text.
            while (true)
            {
                var qt = mWorldService.GetCurrQuestTask();
                if (qt.IsNotNull())
                {
                    // CITY_STATION quests never show attack or come-back buttons. They are covered
                    // by the station button, which handles both station types in any going,
                    // executing or returning phase.
                    homeViewData.ShowAttackBtn.Value = qt.IsGoto && qt.TaskType != QuestType.CITY_STATION;
                    homeViewData.ShowComeBackBtn.Value = qt.IsComeBack && qt.TaskType != QuestType.CITY_STATION;
                    // The mine button shows only for MINE quests that are executing or done.
                    homeViewData.ShowMineBtn.Value = (qt.IsExecute || qt.IsDone) && qt.TaskType == QuestType.MINE;
                    homeViewData.ShowStationBtn.Value = (qt.IsGoto || qt.IsExecute || qt.IsComeBack) &&
                        qt.TaskType.IsIn(QuestType.CITY_STATION, QuestType.CAPITAL_STATION);
                    var tiggerTime = qt.TimeTrigger;
                    // Text priority: a done quest shows 100%; an executing quest shows progress;
                    // anything else shows the remaining time.
                    if (qt.IsDone)
                    {
                        homeViewData.WorldQTTimeText.Value = CommonExtensions.GetLan("HOME_WORLD_EXECUTE_MINE_PROGRESS_DESC").Formatx(100);
                    }
                    else if (qt.IsExecute)
                    {
                        if (qt.TaskType != QuestType.CITY_STATION)
                        {
                            // CurrSchedule is scaled and truncated, for example 0.375 gives 37 and
                            // 0.999 gives 99.
                            homeViewData.WorldQTTimeText.Value = CommonExtensions.GetLan("HOME_WORLD_EXECUTE_MINE_PROGRESS_DESC").Formatx((int)(tiggerTime.CurrSchedule * 100));
                        }
                        else
                        {
                            homeViewData.WorldQTTimeText.Value = CommonExtensions.GetLan("WORLD_STATIONING_DESC");
                        }
                    }
                    else
                    {
                        homeViewData.WorldQTTimeText.Value = tiggerTime.CurrRemain.FormatTimeSpan(false);
                    }
                }
                else
                {
                    homeViewData.ShowAttackBtn.Value = false;
                    homeViewData.ShowComeBackBtn.Value = false;
                    homeViewData.ShowMineBtn.Value = false;
                    homeViewData.ShowStationBtn.Value = false;
                }

                // Reads the four flags just assigned, so the combined quest button shows when any
                // one of them is on.
                homeViewData.ShowQTBtn.Value = homeViewData.ShowAttackBtn || homeViewData.ShowComeBackBtn ||
                    homeViewData.ShowMineBtn || homeViewData.ShowStationBtn;

                // These three are refreshed whether or not a quest exists.
                homeViewData.ShowCityAttackedBtn.Value = mWorldService.HasBeRobbed();
                homeViewData.ShowBeStationBtn.Value = mWorldService.HasBeStation();
                homeViewData.ShowCapitalAttackedBtn.Value = mWorldService.CapitalBeRaid();
                yield return Common.WaitSecond(1f);
            }
        }

        private void OnWorldStateChangedHandler(WorldService source, WorldState state)
        {
            // ShowCity must be updated before UpdateCapitalWar, which reads it.
            mViewData.ShowCity.Value = state == WorldState.MAIN_CITY;
            UpdateCapitalWar();
        }

        #endregion

        /*************************************************************/
        #region Event Handler

        private void OnResourcesChangedHandler()
        {
            UpdateResource();
        }

        private void OnPowerChanged()
        {
            // Rebuilds PowerInfo with one entry per character of the formatted power, so a
            // five-character string gives five entries. mLastPower is not updated here.
            var power = PowerStore.Ins.Power;
            homeViewData.PowerInfo.Clear();
            foreach (var c in power.Format_resource().ToCharArray())
            {
                homeViewData.PowerInfo.Add(c.ToString());
            }
        }

        private void OnPlayerChanged()
        {
            UpdatePlayerInfo();
            UpdateLegion();
        }

        private void UpdateResource()
        {
            // Each entry gets the fill ratio Number/MaxNumber and the formatted amount, for
            // example 300 of 1000 gives 0.3. This is float division, so a MaxNumber of 0 gives
            // Infinity or NaN rather than an exception.
            homeViewData.ResItemList.RefreshDataList(resourcesTypes,
                (data, type) =>
                {
                    var res = mRS.GetResource(type);
                    data.Update((float)res.Number / res.MaxNumber, res.Number.Format_resource());
                });

            // Energy and sycee shown in the player panel are resources too, so a resource change
            // refreshes that panel as well.
            UpdatePlayerInfo();
        }

        #endregion

        /*************************************************************/
        #region Prompt

        private void UpdateWorldPos()
        {
            mViewData.WorldPosInput.Value = mWorldService.MyPosition;
            mViewData.WorldArea.Value = mWorldService.ValidPlaceArea;
        }

        private Job chatPromptJob;
        private Job noticePromptJob;
        private Job entryJob;
        private Job checkWorldQuestJob;
        private Job newBuildingJob;

        /// <summary>
        /// Every CHAT_PROMPT_TIME_GAP seconds it shows the next prompt chat. The displayed unread
        /// count is capped by config, so 150 unread with a cap of 99 shows "99". The badge
        /// visibility uses the raw count.
        /// </summary>
        private IEnumerator<Yieldable> PromptChat()
        {
            while (true)
            {
                mViewData.ChatPromptVD.Update(mChatService.GetNextPromptChat());
                var unreadNum = mChatService.PromptUnreadNum;

                mViewData.ChatPromptVD.UnreadNumStr.Value = UnityEngine.Mathf.Min(unreadNum, (int)Local.Ins["CHAT_PROMPT_UNREAD_MAX_NUM"]).ToString();
                mViewData.ChatPromptVD.ShowUnreadNum.Value = unreadNum > 0;
                yield return Jobs.WaitSecond((float)Local.Ins["CHAT_PROMPT_TIME_GAP"]);
            }
        }

        /// <summary>
        /// While the city is shown and notices are pending, it shows the first notice after
        /// sorting. It advances LastPromptNoticeTime to that notice's time so the notice drops out
        /// of the next query. It then waits until the view clears ShowTween. With nothing to show,
        /// it hides the background and rechecks each second.
        /// </summary>
        private IEnumerator<Yieldable> PromptNotice()
        {
            while (true)
            {
                var noticeList = NoticeChatList;
                if (noticeList.IsNotBlank() && mViewData.ShowCity)
                {
                    var noticeChat = noticeList.Stream().GetFirst().Value;
                    mChatService.LastPromptNoticeTime = noticeChat.Time;

                    mViewData.NoticePromptVD.Content.Value = noticeChat.TextContent.Content;
                    mViewData.NoticePromptVD.ShowTween.Value = true;
                    mViewData.NoticePromptVD.ShowBg.Value = true;

                    yield return Jobs.Wait(() => !mViewData.NoticePromptVD.ShowTween.Value);
                }
                else
                {
                    mViewData.NoticePromptVD.ShowBg.Value = false;
                    yield return Common.WaitSecond(1f);
                }
            }
        }

        /// <summary>
        /// Merges the NOTICE channel's ChatList and NewList. It keeps chats newer than the last
        /// prompted notice and younger than CHAT_VIEW_NOTICE_CHAT_REMAIN_TIME, then sorts them with
        /// ChatUtil.SortChat. Example: with a limit of 60000 and game time 100000, a chat at 50000
        /// has age 50000 and is kept.
        /// </summary>
        private IList<ChatInfo> NoticeChatList
        {
            get
            {
                return mChatService.GetChannel(ChatChannelType.NOTICE).ChatList.Stream().Concat(
                    mChatService.GetChannel(ChatChannelType.NOTICE).NewList.Stream())
                    .Filter((chat) =>
                    {
                        return chat.Time > mChatService.LastPromptNoticeTime &&
                            GameClock.GameTime - chat.Time < (long)Local.Ins["CHAT_VIEW_NOTICE_CHAT_REMAIN_TIME"];
                    })
                    .Sort(ChatUtil.SortChat)
                    .ToList();
            }
        }

        #endregion

        /*************************************************************/
        #region Entries

        private IEnumerator<Yieldable> UpdateEntryQueueVD()
        {
            // The three entry updates are separated by yields so they run on separate steps. The
            // cycle then repeats after a one-second wait.
            while (true)
            {
                UpdateBarrackVD();
                yield return null;
                UpdateBuildingInfoVD();
                yield return null;
                UpdateAcademeVD();
                yield return Common.WaitSecond(1f);
            }
        }

        private void UpdateBarrackVD()
        {
            UpdateBuildingTypeEntryVD(BuildingType.BARRACKS, mViewData.EntryQueueVD.GetEntryVD(HomeOPType.BARRACK));
        }

        private void UpdateBuildingInfoVD()
        {
            HomeEntryViewData data = mViewData.EntryQueueVD.GetEntryVD(HomeOPType.BUILDING_INFO);

            // With a free queue slot it shows used/total, for example 2 queues with 1 empty gives
            // "1/2". When every slot is busy it shows the shortest remaining time.
            if (mBuildingService.HasEmptyQueue())
            {
                data.Desc.Value = ((mBuildingService.BuildingQueueNum - mBuildingService.GetEmptyQueueNum()).ToString())
                .AppendSlash().Append(mBuildingService.BuildingQueueNum);
            }
            else
            {
                data.Desc.Value = GetFormatEntryShowTime(mBuildingService.GetUsedBuildQueueList()
                    .Map(queue => queue.TimeTrigger.TotalRemain).Min().Value);
            }
            data.ShowDesc.Value = true;
        }

        private void UpdateAcademeVD()
        {
            UpdateBuildingTypeEntryVD(BuildingType.ACADEMY, mViewData.EntryQueueVD.GetEntryVD(HomeOPType.ACADEME));
        }

        private void UpdateBuildingTypeEntryVD(BuildingType type, HomeEntryViewData vd)
        {
            // If every built building of this type is producing, it shows the shortest remaining
            // task time. Otherwise it shows producing/total, for example 3 barracks with 1
            // producing gives "1/3".
            IList<Building> buildings = mBuildingService.GetBuildedBuildings(type);
            if (buildings.Stream().MatchAll(b => mProductionService.CheckInProduction(b.Model.ProducerID)))
            {
                vd.Desc.Value = GetFormatEntryShowTime(buildings.Stream().Filter(
                    b => mProductionService.CheckInProduction(b.Model.ProducerID)).Map(
                    b => mProductionService.GetProducer(b.Model.ProducerID).GetTaskInProduction().TotalRemain).Min().Value);
            }
            else
            {
                vd.Desc.Value = buildings.Stream().Filter(b => mProductionService.CheckInProduction(b.Model.ProducerID)).ToList().Count + "/" + buildings.Count;
            }
            vd.ShowDesc.Value = true;
        }

        private string GetFormatEntryShowTime(long time)
        {
            return time.FormatTimeSpan(false);
        }
        #endregion

        /*************************************************************/
        #region Home Mission

        private void UpdateMission()
        {
            // Hides the mission panel when there is no main pack or the pack is empty. Otherwise
            // it shows the top mission, chosen by the same state-then-weight order as DoMission.
            Assets.Src.SG.M.MMission.Domain.MissionPack missionPack;
            if (mMS.GetMissionPack(SGMissionType.MAIN, out missionPack) && missionPack.Missions.Count() > 0)
            {
                Mission mission = missionPack.Missions.Sort((a, b) =>
                 {
                     if (a.State != b.State)
                     {
                         return (int)b.State - (int)a.State;
                     }
                     return ((MainMissionModel)a.Model).Weight - ((MainMissionModel)b.Model).Weight;
                 }).GetFirst().Value;

                homeViewData.ShowMission.Value = true;
                homeViewData.MissionName.Value = mission.Model.Desc;
                string missionCon = string.Empty;
                if (mission.IsFinished)
                {
                    missionCon = CommonExtensions.GetLan("MISSION_FINISHED").FormatColor(UnityEngine.Color.green);
                }
                else
                {
                    // "0/1" is the fallback for a mission without conditions. Only the first
                    // condition's progress is shown, in red, while finished missions show green
                    // text.
                    missionCon = "0/1";
                    if (mission.ConditionList.Count > 0)
                    {
                        var missionCondition = mission.ConditionList[0];
                        missionCon = missionCondition.ShowCurrent + "/" + missionCondition.ShowExpect;
                    }
                    missionCon = missionCon.FormatColor(UnityEngine.Color.red);
                }
                homeViewData.MissionCon.Value = missionCon;
            }
            else
            {
                homeViewData.ShowMission.Value = false;
            }
        }

        #endregion

        /*************************************************************/
        #region update

        private void UpdatePlayerInfo()
        {
            // Also called from UpdateResource and OnPlayerChanged, so it reads live values each
            // time rather than caching them.
            Player player = ps.Player;
            homeViewData.PlayerIconName.Value = player.Head + "";
            homeViewData.PlayerNameInfo.Value = player.Name;
            homeViewData.PlayerLevelInfo.Value = player.Level + "";
            homeViewData.ExpBar.Update((float)player.Exp / player.MaxExp, "");
            Resource res = mRS.GetResource(ResourcesType.ENERGY);
            homeViewData.EnergyBar.Update((float)res.Number / res.MaxNumber, "");
            res = mRS.GetResource(ResourcesType.SYCEE);
            homeViewData.GoldInfo.Value = res.Number + "";
            homeViewData.VIPLevelInfo.Clear();
            homeViewData.VIPLevelInfo.Add(mVS.VipLevel + "");
            var power = PowerStore.Ins.Power;
            // PowerInfo is rebuilt only when power differs from the last value drawn here, which
            // avoids clearing and refilling the list on every resource change.
            if (mLastPower != power)
            {
                mLastPower = power;
                homeViewData.PowerInfo.Clear();
                foreach (var c in power.Format_resource().ToCharArray())
                {
                    homeViewData.PowerInfo.Add(c.ToString());
                }
            }

            homeViewData.IsShowAssisterBtn.Value = IsEntryOpen(HomeOPType.ASSISTER);
            // Example with missionLevel 10: a level 10 player outside the guide sees the effect,
            // and a level 11 player does not.
            homeViewData.ShowMissionEffect.Value = !mGS.InGuide && player.Level <= missionLevel;
        }

        private void UpdateActivity()
        {
            // Works on a copy of each static list, removing entries whose feature is over or
            // closed, then refreshes the view list from what remains.
            List<HomeOPType> activityEntryTypes_V_ = new List<HomeOPType>();
            activityEntryTypes_V_.AddRange(activityEntryTypes_V);
            if (mTAS.OnlineAwardEnd)
            {
                activityEntryTypes_V_.Remove(HomeOPType.ONLINE_AWARD);
            }

            if (mTAS.PowerAwardEnd)
            {
                activityEntryTypes_V_.Remove(HomeOPType.POWER_AWARD);
            }

            // Daily login is shown only once the power award entry is gone and the daily login has
            // appeared, so the two never show together.
            if (activityEntryTypes_V_.Contains(HomeOPType.POWER_AWARD) || !mDLS.Appear)
            {
                activityEntryTypes_V_.Remove(HomeOPType.DAILY_LOGIN);
            }

            homeViewData.ActivityListV.RefreshDataList(activityEntryTypes_V_,
                (data, type) =>
                {
                    data.Type.Value = type;
                    data.IconName.Value = HomeOPTypes.GetEntryName(type);
                    data.ShowInfo.Value = false;
                    if (type == HomeOPType.ONLINE_AWARD)
                    {
                        data.ShowInfo.Value = true;
                        data.Info.Value = mTAS.OnlineAward.TimeTrigger.CurrRemain.FormatTimeSpan(false);
                    }
                    else if (type == HomeOPType.POWER_AWARD)
                    {
                        data.ShowInfo.Value = true;
                        data.Info.Value = mTAS.PowerAward.TimeTrigger.CurrRemain.FormatTimeSpan(false);
                    }
                    data.PromptType.Value = HomeOPTypes.GetFuncPromptType(type);//提示红点
                    // Vertical entries follow the ShowActivity toggle, while horizontal entries
                    // are always visible.
                    data.Show.Value = homeViewData.ShowActivity;
                    data.ShowEffect.Value = true;
                    // The stored preference is read as DateTime ticks. The attention effect is
                    // turned off when its Day matches the Day of the current game time, also read
                    // as ticks.
                    if (PrefStore.ForPlayer().GetPref(type.GetName()).IsNotNull())
                    {
                        global::System.DateTime time = new global::System.DateTime((long)(PrefStore.ForPlayer()[type.GetName()]));
                        global::System.DateTime currTime = new global::System.DateTime(GameClock.GameTime);
                        if (time.Day == currTime.Day)
                        {
                            data.ShowEffect.Value = false;
                        }
                    }
                });


            List<HomeOPType> activityEntryTypes_H_ = new List<HomeOPType>();
            activityEntryTypes_H_.AddRange(activityEntryTypes_H);
            // First charge stays until the first pay plan is both finished and rewarded.
            if (mPPS.HasFinishFirstPayPlan() && mPPS.HasRewardedFirstPayPlan())
            {
                activityEntryTypes_H_.Remove(HomeOPType.FIRST_CHARGE);
            }
            // The invest gift shows only after first charge is gone and the invest plan activity
            // is open.
            if (activityEntryTypes_H_.Contains(HomeOPType.FIRST_CHARGE) || !mAS.IsActivityOpen(SGActivityType.INVEST_PLAN))
            {
                activityEntryTypes_H_.Remove(HomeOPType.INVEST_GIFT);
            }
            // The open-server activity entry stays if any of the three login-goal mission lists
            // has missions.
            if (!CheckOSActivityOpen(SGMissionType.LOGIN_GOAL) &&
                !CheckOSActivityOpen(SGMissionType.LOGIN_GOAL_BOX) && !CheckOSActivityOpen(SGMissionType.LOGIN_GOAL_PAY_PLAN))
            {
                activityEntryTypes_H_.Remove(HomeOPType.OSACTIVITY);
            }
            if (!CheckOSRankOpen())
            {
                activityEntryTypes_H_.Remove(HomeOPType.OSRANK);
            }
            if (!CheckActivityPeriodOpen())
            {
                activityEntryTypes_H_.Remove(HomeOPType.ACTIVITY_PERIOD);
            }
            if (!mPPS.HasPaidBack())
            {
                activityEntryTypes_H_.Remove(HomeOPType.PAID_BACK);
            }

            homeViewData.ActivityListH.RefreshDataList(activityEntryTypes_H_,
                (data, type) =>
                {
                    data.Type.Value = type;
                    data.IconName.Value = HomeOPTypes.GetEntryName(type);
                    data.ShowInfo.Value = false;
                    data.Show.Value = true;
                    data.PromptType.Value = HomeOPTypes.GetFuncPromptType(type);
                    data.ShowEffect.Value = true;
                    if (PrefStore.ForPlayer().GetPref(type.GetName()).IsNotNull())
                    {
                        global::System.DateTime time = new global::System.DateTime((long)(PrefStore.ForPlayer()[type.GetName()]));
                        global::System.DateTime currTime = new global::System.DateTime(GameClock.GameTime);
                        if (time.Day == currTime.Day)
                        {
                            data.ShowEffect.Value = false;
                        }
                    }
                });
        }

        private bool CheckOSActivityOpen(SGMissionType type)
        {
            // A null or empty mission list counts as closed.
            return mMS.GetMissions(type).IsNotNull() && mMS.GetMissions(type).Count() > 0;
        }

        private bool CheckOSRankOpen()
        {
            // Requires both the time-limited main switch and at least one time-limited mission.
            return mAS.HasOpenActivitySwitch(ActivitySwitchType.TIME_LIMITED_MAIN) &&
                mMS.GetMissions(SGMissionType.TIME_LIMITED).IsNotNull() && mMS.GetMissions(SGMissionType.TIME_LIMITED).Count() > 0;
        }

        private bool CheckActivityPeriodOpen()
        {
            // Open when any period activity model's type is currently open.
            return mAS.PeriodActivityModelList.Stream().MatchAny(i => mAS.IsActivityOpen(i.Type));
        }

        #endregion

        ///*************************************************************/
        #region worldArea
        public void LocationSelf()
        {
            mWorldService.Focus(mWorldService.MyPosition, false);
        }

        public void Mark()
        {
            ViewFacade.OpenFriend(2);
        }

        public void Search()
        {
        }

        public void LocationPos()
        {
            // Focuses whatever WorldPosInput holds. UpdateWorldPos seeds it with the player's own
            // position on load.
            mWorldService.Focus(mViewData.WorldPosInput.Value, false);
        }
        #endregion

        /*************************************************************/
        #region worldQuest
        public void OpenTroopQuest()
        {
            // Same city-defence target as the TROOPS operation, but opened with index 1.
            ViewFacade.OpenTroop(TroopTarget.CreateTroopTargetForCityDef(CommonExtensions.GetLan("TROOP_TARGET_MAIN_CITY").Formatx(mWorldService.MyPosition.Col, mWorldService.MyPosition.Row)), 1);
        }

        public void OpenStation()
        {
            OpenTroopQuest();
        }

        public void OpenCityStation()
        {
            ViewFacade.OpenCityStation();
        }

        public void OpenBeRobbed()
        {
            ViewFacade.OpenBeRobbed();
        }

        public void OpenCapitalAttacked()
        {
            Assets.Src.SG.M.MWorld.Domain.CapitalModel capitalModel = mItemService.GetItemModel<CapitalModel>(mWorldService.GetFirstBeRaidCapitalID());
            // Passes the first raided capital's Mark minus one, so Mark 3 becomes 2.
            ViewFacade.OpenCapitalAttacked((int)capitalModel.Mark - 1);
        }
        #endregion

        private void UpdateLegion()
        {
            // Takes the first LEGION-type building, plus the imperial city building looked up by
            // the configured item id.
            Building impCity = mBuildingService.GetBuildings().Filter(b => b.TypeModel.Type == BuildingType.LEGION).GetFirst().Value;
            Building imperialCity = mBuildingService.GetBuilding((int)Local.Ins["BUILDING_IMPERIAL_CITY_ITMEID"]);
            Dictionary<string, object> extraData = new Dictionary<string, object>();
            extraData["imperialCity"] = imperialCity;
            // The imperial city is passed as extra data for the open check. Only the
            // PLAYER_LEVEL_GE demand result decides visibility, and the entry hides once the join
            // award is gained.
            ActionResult result = mItemService.TryToDoAction(LocalAction.BUILDING_OPEN_NORMAL, impCity.Model, extraData);
            DemandResult dr = result.GetDemandResult(SGDemandType.PLAYER_LEVEL_GE);
            homeViewData.ShowLegionEntry.Value = dr.Satisfied && !mLS.JoinAwardGained;
        }

        private void UpdateCapitalWar()
        {
            // Both buttons are reset first. They reappear only while the city is shown and the
            // capital war activity is in the APPLY or READY state respectively.
            homeViewData.ShowCapitalWarReadyBtn.Value = false;
            homeViewData.ShowCapitalWarApplyBtn.Value = false;
            if (mSAS.HasActivity(ActivityType.CAPITAL_WAR))
            {
                StagedActivity activity = mSAS.GetActivity(ActivityType.CAPITAL_WAR);
                homeViewData.ShowCapitalWarApplyBtn.Value = homeViewData.ShowCity && activity.State == ActivityState.APPLY;
                homeViewData.ShowCapitalWarReadyBtn.Value = homeViewData.ShowCity && activity.State == ActivityState.READY;
            }
        }
    }
}
