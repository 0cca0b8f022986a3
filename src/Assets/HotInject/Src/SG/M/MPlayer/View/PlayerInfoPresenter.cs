/*
 * Drives the player information screen by filling a PlayerInfoViewData with four tabs of data:
 * player details (with office, prosperity, leadership and prestige), role skills, upgradable
 * buildings and peakedness ranking. Its button actions become service calls, usually behind a
 * confirm box. Data goes from the injected services into view-data fields, either when a tab is
 * selected or when an event group fires. Player and head-change handlers stay attached from view
 * load to unload, while the other handlers are attached only while the view is active. The one
 * piece of state kept between calls is the last prosperity level shown, used to notice a level
 * rise.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MOptions;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.M.MPlayer.Domain.LeaderShip;
using Assets.Src.SG.M.MPlayer.Domain.Office;
using Assets.Src.SG.M.MPlayer.View.LeaderShip;
using Assets.Src.SG.M.MPlayer.View.Office;
using Assets.Src.SG.M.MPlayer.View.Prestige;
using Assets.Src.SG.M.MPlayer.View.Prosperity;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MRoleSkill;
using Assets.Src.SG.M.MRoleSkill.Domain;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Common;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer.View
{
    /// <summary>
    /// Presenter whose public methods are the view's actions and whose private handlers keep the
    /// tabs current; all data comes from injected services and event groups.
    /// </summary>
    class PlayerInfoPresenter : Presenter
    {
        /// <summary>
        /// View data for every tab; each Update method writes into one of its sub view-data
        /// objects.
        /// </summary>
        [Inject]
        PlayerInfoViewData mViewData;

        [Inject]
        PlayerService ps;

        [Inject]
        PackagesService mPS;

        [Inject]
        Assets.Src.SG.M.MLegion.LegionService mLS;

        [Inject]
        Assets.Src.SG.M.MRoleSkill.RoleSkillService rs;

        [Inject]
        Assets.Src.SG.M.MBuilding.BuildingService bs;

        [Inject]
        BuildingEventGroup mBuildingEventGroup;

        [Inject]
        RoleSkillEventGroup mRoleSkillEventGroup;

        [Inject]
        Assets.Src.SG.M.MResources.ResourcesService mResService;

        [Inject]
        Assets.Src.SG.System.ItemService mItemService;

        [Inject]
        RankService mRankService;

        [Inject]
        Assets.Src.SG.M.MShop.ShopService mSS;

        [Inject]
        Assets.Src.SG.M.MRank.RankEventGroup mRankEventGroup;

        [Inject]
        ResourcesEventGroup mResEG;

        [Inject]
        PlayerEventGroup mPlayerEG;

        [Inject]
        ProductionEventGroup mProductionEG;

        [Inject]
        ProductionService mProductionService;

        [Inject]
        TimeTriggerService mTTS;

        [Inject]
        TimeTriggerEventGroup mTTEG;

        [Inject]
        PackagesEventGroup mPEG;

        [Inject]
        OptionsEventGroup mOEG;

        [Inject]
        VipService mVipService;

        [Inject]
        FloatService mFS;

        [Inject]
        WorldService mWorldService;

        /// <summary>
        /// Prosperity level as of the last UpdateProsperity call. OnResourceChanged compares the
        /// current level against it to decide whether to float the upgrade image.
        /// </summary>
        int mProsperityLv;

        /// <summary>
        /// Player and head changes are subscribed here rather than on activation, so the detail tab
        /// is refreshed for as long as the view exists; OnViewUnload removes the same two handlers.
        /// </summary>
        public override void OnViewLoaded(object[] args)
        {
            base.OnViewLoaded(args);
            mPlayerEG.onPlayerChanged.AddHandler(OnPlayerChanged);
            mOEG.onHeadChanged.AddHandler(OnHeadChanged);
        }

        /// <summary>
        /// Every handler added here has a matching removal in OnViewDeactivate, so none of them
        /// fire while the view is inactive. Skills are refreshed on each activation, but buildings
        /// only when tab 2 is the selected one.
        /// </summary>
        public override void OnViewActivated()
        {
            mBuildingEventGroup.onChanged.AddHandler(BuildingChangedHandler);
            mBuildingEventGroup.onAutoBuildChanged.AddHandler(BuildingChangedHandler);
            mBuildingEventGroup.onLevelUp.AddHandler(LevelUpHandler);
            mRoleSkillEventGroup.onSkillChanged.AddHandler(SkillChangedHandler);
            mBuildingEventGroup.onSpeedUpSucceed.AddHandler(BuildingSpeedUpHandler);
            mRankEventGroup.OnPeakednesDataChanged.AddHandler(OnRankChangeHandler);
            mResEG.onResourcesChanged.AddHandler<Resource, long, long, long>(OnResourceChanged);
            // The filter passes only production steps whose producer ItemID equals the producer of
            // the BOOM resource, so other producers do not trigger a prosperity refresh.
            mProductionEG.onProduceStep.AddHandler(OnProsperityChanged).Filter<Producer>(producer => producer.ItemID == mResService.GetResource(ResourcesType.BOOM).Model.ProducerID);
            mTTEG.onStep.AddHandler(StepHandler);
            mTTEG.onCompleted.AddHandler(CompletedHandler);
            mPEG.onGoodsChanged.AddHandler(GoodsChangedHanlder);
            UpdateSkillInfo();
            if (mViewData.Tabbar.SelectedIndex == 2)
            {
                UpdateBuildingInfo();
            }
        }

        public override void OnViewDeactivate()
        {
            mBuildingEventGroup.onChanged.RemoveHandler(BuildingChangedHandler);
            mBuildingEventGroup.onAutoBuildChanged.RemoveHandler(BuildingChangedHandler);
            mBuildingEventGroup.onLevelUp.RemoveHandler(LevelUpHandler);
            mBuildingEventGroup.onSpeedUpSucceed.RemoveHandler(BuildingSpeedUpHandler);
            mRoleSkillEventGroup.onSkillChanged.RemoveHandler(SkillChangedHandler);
            mRankEventGroup.OnPeakednesDataChanged.RemoveHandler(OnRankChangeHandler);
            mResEG.onResourcesChanged.RemoveHandler<Resource, long, long, long>(OnResourceChanged);
            // Removed by method alone; the producer filter was attached when the handler was
            // added.
            mProductionEG.onProduceStep.RemoveHandler(OnProsperityChanged);
            mTTEG.onStep.RemoveHandler(StepHandler);
            mTTEG.onCompleted.RemoveHandler(CompletedHandler);
            mPEG.onGoodsChanged.RemoveHandler(GoodsChangedHanlder);
        }

        public override void OnViewUnload()
        {
            base.OnViewUnload();
            mPlayerEG.onPlayerChanged.RemoveHandler(OnPlayerChanged);
            mOEG.onHeadChanged.RemoveHandler(OnHeadChanged);
        }

        /// <summary>
        /// The first entry of args must be the tab index to open; it is cast to int directly.
        /// </summary>
        public override void OnViewEnter(object[] args)
        {
            SelectTab((int)args[0]);
        }

        void BuildingSpeedUpHandler()
        {
            UpdateBuildingInfo();
        }

        /// <summary>
        /// Refreshes the list first, then floats the image with the fixed name "levelUp".
        /// </summary>
        void LevelUpHandler()
        {
            UpdateBuildingInfo();
            mFS.FloatImage("levelUp");
        }

        void GoodsChangedHanlder()
        {
            UpdateSkillInfo();
        }

        /// <summary>
        /// BUILDING_QUEUE completion rebuilds the whole building list, since a finished building
        /// changes its place and state there. AUTO_BUILD completion only rewrites the auto-build
        /// time text, which then lacks the remaining time once the trigger reports Completed.
        /// </summary>
        void CompletedHandler(TimeTrigger sender)
        {
            if (sender.Type == TimeTriggerType.BUILDING_QUEUE)
            {
                UpdateBuildingInfo();
            }
            if (sender.Type == TimeTriggerType.AUTO_BUILD)
            {
                string desc = CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_INFO");
                if (bs.AutoUpgradeTimeTrigger.IsNotNull() && !bs.AutoUpgradeTimeTrigger.Completed)
                {
                    desc += CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_TIME").Formatx(bs.AutoUpgradeTimeTrigger.TotalRemain.FormatTimeSpan()).FormatColor(Color.green);
                }
                mViewData.BuildingInfo.TimeInfo.Value = desc;
            }
        }

        /// <summary>
        /// Runs on each timer tick. For building queues it updates the CD bar and free-CD flag of
        /// existing rows in place rather than rebuilding the list. Rows whose building is not
        /// upgrading are left unchanged.
        /// </summary>
        void StepHandler(TimeTrigger sender)
        {
            if (sender.Type == TimeTriggerType.BUILDING_QUEUE)
            {
                // Each row's ItemID is used to look the building up again, so the current queue
                // and remaining time are read on every tick.
                mViewData.BuildingInfo.BuildingList.ForEach((data, index) => {
                    Building b = bs.GetBuilding((int)data.ItemID);
                    if (bs.HasUpgradeBuilding(b.ID))
                    {
                        BuildQueue buildQueue = bs.GetBuildingBuildQueue(b.ID);
                        TimeTrigger tg = buildQueue.TimeTrigger;
                        data.ShowFreeCD.Value = mVipService.CanFree(buildQueue.TimeTrigger);
                        data.CDBar.Update(tg.CurrSchedule, tg.CurrRemain.FormatTimeSpan());
                    }
                });
            }
            // Same text as CompletedHandler and DoUpdateBuildingInfo build: the base info, plus
            // the green remaining time while the auto-upgrade trigger exists and is not completed.
            if (sender.Type == TimeTriggerType.AUTO_BUILD)
            {
                string desc = CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_INFO");
                if (bs.AutoUpgradeTimeTrigger.IsNotNull() && !bs.AutoUpgradeTimeTrigger.Completed)
                {
                    desc += CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_TIME").Formatx(bs.AutoUpgradeTimeTrigger.TotalRemain.FormatTimeSpan()).FormatColor(Color.green);
                }
                mViewData.BuildingInfo.TimeInfo.Value = desc;
            }
        }

        private void OnProsperityChanged()
        {
            UpdateProsperity();
        }

        private void OnPlayerChanged()
        {
            UpdatePlayerInfo();
        }

        private void OnHeadChanged()
        {
            UpdatePlayerInfo();
        }

        /// <summary>
        /// The level check must come before UpdatePlayerInfo, because UpdateProsperity overwrites
        /// mProsperityLv with the new level. For example, a cached level of 3 and a new level of 4
        /// floats the upgrade image once; the next change then compares 4 with 4. Every resource
        /// change refreshes the detail tab, whatever the type.
        /// </summary>
        private void OnResourceChanged(Resource res, long currVal, long maxVal, long alterVal)
        {
            if (res.Model.Type == ResourcesType.BOOM && ps.GetProsperityLevel() > mProsperityLv)
            {
                mFS.FloatImage(CommonExtensions.GetLan("PLAYER_LEADER_SHIP_UPGRADE_FLOAT_IMG_NAME"));
            }
            UpdatePlayerInfo();
        }

        private void BuildingChangedHandler()
        {
            UpdateBuildingInfo();
        }

        private void SkillChangedHandler()
        {
            UpdateSkillInfo();
        }

        /// <summary>
        /// Rebuilds the peakedness rows from the rank list the service currently holds; each row is
        /// filled through UpdatePeakednessDataItem.
        /// </summary>
        private void OnRankChangeHandler()
        {
            IList<PeakednessDataRank> list = mRankService.GetPeakednessDataRankList();
            mViewData.PeakednessDataInfo.UpdatePlayerPeakednessData(list, UpdatePeakednessDataItem);
        }

        private void UpdatePeakednessDataItem(PlayerPeakednessDataItemVD vd, PeakednessDataRank data)
        {
            vd.UpdatePeakednessData(data);
        }

        /// <summary>
        /// Selects the tab in the view data, then refreshes only that tab. Indexes outside 0 to 3
        /// select the tab but refresh nothing.
        /// </summary>
        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);
            if (index == 0)
            {
                UpdatePlayerInfo();
            }
            else if (index == 1)
            {
                UpdateSkillInfo();
            }
            else if (index == 2)
            {
                UpdateBuildingInfo();
            }
            else if (index == 3)
            {
                // The return value is not used. The rows are filled by OnRankChangeHandler when
                // OnPeakednesDataChanged fires while the view is active.
                mRankService.GetPeakednessRankList();
            }
        }

        /// <summary>
        /// Refreshes the five blocks of the detail tab. UpdateProsperity runs in this sequence, so
        /// every call also updates the cached prosperity level.
        /// </summary>
        public void UpdatePlayerInfo()
        {
            UpdateDetailInfo();
            UpdateOffice();
            UpdateProsperity();
            UpdateLeaderShip();
            UpdatePrestige();
        }

        //玩家详情
        private void UpdateDetailInfo()
        {
            PlayerDetailItemViewData detailInfo = mViewData.DetailInfo.DetailInfoViewData;
            Player player = ps.Player;
            detailInfo.PlayerName.Value = player.Name;
            detailInfo.IsMale.Value = player.Gender == Gender.MALE;
            detailInfo.Pos.Value = mWorldService.MyPosition.GetShowPosStr();
            detailInfo.PlayerLevelInfo.Value = player.Level.FormatLevel();
            // The bar takes a 0 to 1 fraction and an "exp/max" label; for example 30 exp of 120
            // gives 0.25 and "30/120".
            detailInfo.ExpBar.Update(player.Exp / (float)player.MaxExp, player.Exp.ToString().AppendSlash().Append(player.MaxExp));
            Resource energy = mResService.GetResource(ResourcesType.ENERGY);
            detailInfo.EnergyStr.Value = energy.Name + ":";
            detailInfo.EnergyBar.Update(energy.Number / (float)energy.MaxNumber, energy.NumberAndMaxNumberStr);
            // The troop total is the sum of three sources: capacity supplied to LEADER items,
            // leadership troops, and prosperity troops for the current prosperity level. For
            // example 100, 200 and 50 show a total of 350 followed by the three parts.
            int suppliedSoldierNum = CapacityStore.Ins.GetSupplierValue((int)SGItemType.LEADER, CapacityType.TROOPS_NUM);
            int leaderSoldierNum = ps.LeaderShip.GetValue(CapacityType.TROOPS_NUM);
            int prosperitySoldierNum = ps.GetProsperitySoilderNum(ps.GetProsperityLevel());
            detailInfo.SoldierStr.Value = CommonExtensions.GetLan("PLAYER_DETAIL_INFO_SOLDIER_STR").Formatx(suppliedSoldierNum + leaderSoldierNum + prosperitySoldierNum, suppliedSoldierNum, leaderSoldierNum, prosperitySoldierNum);
            Resource prestige = mResService.GetResource(ResourcesType.PRESTIGE);
            detailInfo.HonourStr.Value = prestige.Name + ":  " + prestige.Number;
            detailInfo.TitleStr.Value =((string) Local.Ins["PLAYER_DETAIL_INFO_TITLE_STR"]).Formatx(ps.GetTitle());
            detailInfo.PowerStr.Value = ((string)Local.Ins["PLAYER_DETAIL_INFO_POWER_STR"]).Formatx(PowerStore.Ins.Power.Format_resource());
            detailInfo.IDStr.Value = CommonExtensions.GetLan("PLAYER_DETAIL_INFO_ID_STR").Formatx(player.PlayerID);
            detailInfo.SetItemID(player.Head);
            detailInfo.SetHeadBgName();
            detailInfo.VIPLevel.Clear();
            // The VIP level is split into one string per digit, so level 12 becomes "1" and "2".
            // The list is cleared first so that old digits do not remain.
            mVipService.VipLevel.ToString().ToCharArray().Stream().ForEach(i => {

                detailInfo.VIPLevel.Add(i.ToString());
            });
            detailInfo.ShowChangeNameBtn.Value = player.CanRename;
        }

        #region 官职信息

        private void UpdateOffice()
        {
            PlayerOfficeViewData officeViewData = mViewData.DetailInfo.OfficeViewData;
            Assets.Src.SG.M.MPlayer.Domain.Office.Office office = ps.Office;
            // The gain button is enabled while any office-award exploit times remain, or else when
            // the normal promotion action for the current office has all its demands met.
            officeViewData.CanGainPrestige.Value = mResService.HasResourceNum(ResourcesType.OFFICE_AWARD_EXPLOIT_TIMES)
                || mItemService.TryToDoAction(LocalAction.LEADER_PROMOTION_NORMAL, office).Satisfied;
            officeViewData.Name.Value = ps.Office.Name;
            officeViewData.Desc.Value = ps.Office.Model.AwardDesc;
            officeViewData.SetItemID(office.ItemID);
            officeViewData.SetCommonBgName();
        }

        #endregion

        #region 繁荣度

        /// <summary>
        /// Writes the prosperity block and caches the level in mProsperityLv. When the BOOM
        /// producer has a task running, it adds a red bracketed estimate of the time left to reach
        /// maximum.
        /// </summary>
        private void UpdateProsperity()
        {
            PlayerProsperityViewData detailInfo = mViewData.DetailInfo.ProsperityViewData;
            Resource prosperity = mResService.GetResource(ResourcesType.BOOM);
            detailInfo.NameAndLevel.Value = prosperity.Name + " " + ps.GetProsperityLevel().FormatLevel();
            mProsperityLv = ps.GetProsperityLevel();
            detailInfo.SoilderNumStr.Value = CommonExtensions.GetLan("PLAYER_PROSPERITY_SOILDER_NUM").Formatx(("+" + ps.GetProsperitySoilderNum(ps.GetProsperityLevel())).FormatGreen());
            string addTimeDesc = string.Empty;
            if (mProductionService.CheckInProduction(prosperity.Model.ProducerID))
            {
                ProduceTask task = mProductionService.GetProducer(prosperity.Model.ProducerID).GetTaskInProduction();
                // Takes the task's first product whose ItemID is the prosperity item; its Output
                // is the amount added per full task duration.
                Optional<Product> optProduct = task.Products.Stream().Filter(product => product.ItemID == prosperity.ItemID).GetFirst();
                long output = optProduct.Value.Output;
                // Time already spent in the current task run.
                long time = task.TotalDuration - task.TotalRemain;
                // Whole task runs needed to fill the gap, in integer division, times the run
                // length, minus the time already spent. For example max 1000, current 700, output
                // 50, duration 60 and remain 20: 300 / 50 = 6 runs, 6 * 60 = 360, minus 40 elapsed
                // gives 320. A gap of 310 also gives 6 runs, since the division truncates.
                long remainTimes = (prosperity.MaxNumber - prosperity.Number) / output * task.TotalDuration - time;
                // The text is added only for a positive estimate; zero or negative leaves
                // addTimeDesc empty.
                if (remainTimes > 0)
                {
                    addTimeDesc = remainTimes.FormatTimeSpan().IncludeInBracket().FormatRed();
                }
            }
            detailInfo.CurrValueStr.Value = CommonExtensions.GetLan("PLAYER_PROSPERITY_NOW_NUMBER_DESC").Formatx(CommonExtensions.GetProsperityStr(prosperity.Number, prosperity.MaxNumber)) + addTimeDesc;
            detailInfo.SetItemID(prosperity.ItemID);
            detailInfo.SetCommonBgName();
        }

        #endregion

        #region 统御力
        /// <summary>
        /// Shows leadership name, level and troop bonus. The upgrade rate is for the next level and
        /// is blank once CanUpgrade is false.
        /// </summary>
        void UpdateLeaderShip()
        {
            PlayerLeaderShipViewData leaderShipViewData = mViewData.DetailInfo.LeaderShipViewData;
            PlayerLeaderShip leaderShip = ps.LeaderShip;
            leaderShipViewData.NameAndLevel.Value = leaderShip.Name.AppendBlank(1).Append(leaderShip.Level.FormatLevel());
            leaderShipViewData.SoilderNum.Value = CommonExtensions.GetLan("PLAYER_LEADER_SHIP_SOILDER_NUM").Formatx(leaderShip.GetValue(CapacityType.TROOPS_NUM).ToString().AppendAhead("+").FormatGreen());
            if (ps.LeaderShip.CanUpgrade)
            {
                int upgradeLevel = ps.LeaderShip.Level + 1;
                leaderShipViewData.UpgradeRate.Value = CommonExtensions.GetLan("PLAYER_LEADER_SHIP_UPGRADE_RATE").Formatx((ps.GetLeaderShipUpgradeRate(upgradeLevel).FormatPercent()).FormatGreen());
            }
            else
            {
                leaderShipViewData.UpgradeRate.Value = string.Empty;
            }
            leaderShipViewData.SetItemID(leaderShip.ItemID);
            leaderShipViewData.SetCommonBgName();

        }

        #endregion

        #region 声望

        /// <summary>
        /// The prestige bar shows Exp / MaxExp as a fraction with an "exp/max" label, the same as
        /// the player exp bar.
        /// </summary>
        void UpdatePrestige()
        {
            PlayerPrestigeItemViewData prestigeViewData = mViewData.DetailInfo.PrestigeViewData;
            prestigeViewData.NameAndLevel.Value = ps.Prestige.Name + " " + ps.Prestige.Level.FormatLevel();
            prestigeViewData.ProBarVD.Update(ps.Prestige.Exp / (float)ps.Prestige.MaxExp, ps.Prestige.Exp + "/" + ps.Prestige.MaxExp);
            prestigeViewData.SetItemID(ps.Prestige.ItemID);
            prestigeViewData.SetCommonBgName();
        }

        #endregion

        #region Action
        public void BuyEnergy()
        {
            mResService.BuyResource(ResourcesType.ENERGY);
        }

        /// <summary>
        /// With no next office the method does nothing; otherwise it asks for confirmation before
        /// calling UpgradeOffice.
        /// </summary>
        public void GainOfficePrestige()
        {
            if (ps.Office.Model.HasNextOffice())
            {
                ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("PLAYER_OFFICE_UPGRADE_CONFIRM_DESC"), () => ps.UpgradeOffice());
            }
        }

        /// <summary>
        /// Fills the five placeholders of the office description. At the last office, the next name
        /// is the "none" text and the next award and demand stay empty.
        /// </summary>
        public void OpenOfficeInfo()
        {
            string desc = (string)Local.Ins["PLAYER_OFFICE_UPGRADE_DESC"];
            string name = ps.Office.Name;
            string awardDesc = ps.Office.Model.AwardDesc;
            string nextName = (string)Local.Ins["COMMON_DESC_NONE"];
            string nextAwardDesc = string.Empty;
            string demand = string.Empty;
            if (ps.Office.Model.HasNextOffice())
            {
                OfficeModel nextModel = mItemService.GetItemModel<OfficeModel>(ps.Office.Model.NextOfficeAlias);
                nextName = nextModel.Name;
                nextAwardDesc = nextModel.AwardDesc;
                // Demands are checked against the next office model, and each demand word is put
                // on its own line.
                ActionResult actionResult = mItemService.TryToDoAction(LocalAction.LEADER_PROMOTION_NORMAL, nextModel);
                demand = actionResult.DemandResults.GetDemandWord("\n");
            }
            ViewFacade.OpenDesc(desc.Formatx(name, awardDesc, nextName, nextAwardDesc, demand));
        }

        string GetLevelDemandStr(ActionResult result)
        {
            DemandResult demandResult = result.GetDemandResult(SGDemandType.PLAYER_LEVEL_GE);
            return SGDemandTypes.GetDemandWord(demandResult.DemandType, demandResult);
        }

        /// <summary>
        /// Reads element 0 of the cost demand results, so the action result must have at least one
        /// cost demand.
        /// </summary>
        string GetCostDemandStr(ActionResult result)
        {
            DemandResult demandResult = result.GetCostDemandResults()[0];
            return SGDemandTypes.GetDemandWord(demandResult.DemandType, demandResult);
        }


        /// <summary>
        /// When prosperity is below maximum, its percentage is passed to a Lua function from the
        /// localized text to get the gold cost. The ruin threshold only picks which confirm text is
        /// shown; both texts confirm the same BuyResource call. At maximum, a prompt is shown
        /// instead.
        /// </summary>
        public void RecoverProsperity()
        {
            Resource prosperity = mResService.GetResource(ResourcesType.BOOM);
            if (prosperity.MaxNumber > prosperity.Number)
            {
                // Percentage of maximum; for example 450 of 1000 gives 45.
                float percent = (prosperity.Number * 100) / prosperity.MaxNumber;
                int cost = Convert.ToInt32(LuaService.Ins.DoFuncString<double>(CommonExtensions.GetLan("PLAYER_PROSPERITY_RECOVER_COST_LUA"), percent));
                if (percent < (float)Local.Ins["PLAYER_PROSPERITY_RUIN_PERCENT"])
                {
                    ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("PLAYER_PROSPERITY_RECOVER_RUIN_DESC").Formatx(cost), () => mResService.BuyResource(ResourcesType.BOOM, 1, true));
                }
                else
                {
                    ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("PLAYER_PROSPERITY_RECOVER_COST_DESC").Formatx(cost), () => mResService.BuyResource(ResourcesType.BOOM, 1, true));
                }
            }
            else
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("PLAYER_PROSPERITY_NOW_NUMBER_MAX_DESC"));
            }
        }

        public void OpenProsperityInfo()
        {
            ViewFacade.OpenProsperityInfo();
        }

        /// <summary>
        /// Upgrades with goods when the goods action is satisfied. Otherwise it checks the gold
        /// action for the next level: if only the level demand fails, the unmet demand is shown in
        /// a prompt. If the level demand is met, a confirm box shows the gold cost (expected cost
        /// value) and upgrades with SYCEE.
        /// </summary>
        public void UpgradeLeaderShip()
        {
            ActionResult actionResult = ps.LeaderShipActionResult;
            if (actionResult.Satisfied)
            {
                ps.UpgradeLeaderShip(UpgradeLeaderShipType.GOODS);
            }
            else
            {
                actionResult = mItemService.TryToDoAction(LocalAction.LEADER_UPGRADE_GOLD, ps.LeaderShip, new Dictionary<string, object> { { "level", ps.Player.LeaderShip.Level + 1 } });
                DemandResult levelDemand = actionResult.GetDemandResult(SGDemandType.PLAYER_LEVEL_GE);
                if (levelDemand.Satisfied)
                {
                    // The final argument passes the UPGRADE_LEADER_SHIP type to the confirm box;
                    // null and true fill the two arguments before it.
                    ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("PLAYER_LEADER_SHIP_UPGRADE_COST_GOLD_DESC").Formatx(actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE).ExpectValue),
                        () => ps.UpgradeLeaderShip(UpgradeLeaderShipType.SYCEE),
                        null,
                        true,
                        ConfirmBoxNotPromptType.UPGRADE_LEADER_SHIP
                    );
                }
                else
                {
                    ViewFacade.OpenPrompt(SGDemandTypes.GetNotSatisfyDemandDesc(levelDemand));
                }
            }
        }

        /// <summary>
        /// Fills level, troop bonus, upgrade rate and demands for the next leadership level. If
        /// CanUpgrade is false, the level shows the max-level text and the other three stay empty.
        /// </summary>
        public void OpenLeaderShipInfo()
        {
            string desc = (string)Local.Ins["PLAYER_LEADER_SHIP_UPGRADE_DESC"];
            string level = (string)Local.Ins["COMMON_UPGRADE_MAX_LEVEL"];
            string leaderShip = string.Empty;
            string ratio = string.Empty;
            string demand = string.Empty;
            if (ps.LeaderShip.CanUpgrade)
            {
                int nextLevel = ps.LeaderShip.Level + 1;
                level = nextLevel.FormatLevel();
                leaderShip = ((string)Local.Ins["PLAYER_LEADER_SHIP_SOILDER_NUM"]).Formatx("+" + ps.GetLeaderShipSoilderNum(nextLevel));
                ratio = ps.GetLeaderShipUpgradeRate(nextLevel).FormatPercent();
                ActionResult actionResult = mItemService.TryToDoAction(LocalAction.LEADER_UPGRADE_NORMAL, ps.LeaderShip.Model, new Dictionary<string, object> { { "level", ps.LeaderShip.Level + 1 } });
                demand = actionResult.DemandResults.GetDemandWord("\n");
            }
            ViewFacade.OpenDesc(desc.Formatx(level, leaderShip, ratio, demand));
        }

        public void OpenPrestige()
        {
            ViewFacade.OpenPrestigeInfo();
        }

        public void OpenPrestigeUpgradeInfo()
        {
            ViewFacade.OpenDesc((string)Local.Ins["PLAYER_PRESTIGE_UPGRADE_DESC"]);
        }
        #endregion

        #region 技能
        /// <summary>
        /// Runs DoUpdateSkillInfo as a job, so the skill list is filled asynchronously rather than
        /// before this call returns.
        /// </summary>
        public void UpdateSkillInfo()
        {
            DoUpdateSkillInfo().RunAsJob();
        }

        /// <summary>
        /// Sets reset cost and skill-book count, then waits while each skill row is filled with
        /// icon, "name  Lv.level" and the first info description.
        /// </summary>
        IEnumerator<Yieldable> DoUpdateSkillInfo()
        {
            PlayerSkillInfoViewData skillInfo = mViewData.SkillInfo;
            skillInfo.ResetSkillCoin.Value = rs.ResetSkillCost.ToString();

            string desc = (string)Local.Ins["PLAYER_PLAYERINFOVIEW_SKILL_BOOK_DESC"];
            // Reads the count of one fixed goods item from the packages service and puts it into
            // the localized description.
            skillInfo.SkillBookNumDesc.Value = desc.Formatx(mPS.GetGoodsNum(1055150001));

            yield return skillInfo.SkillItemList.RefreshDataListAsync<RoleSkill>(rs.SkillList, (data, skill) =>
            {
                data.Icon.HasRightDesc.Value = false;
                data.Icon.SetItemID(skill.ItemID);
                data.NameInfo.Value = skill.Name + "  Lv." + skill.Level;
                data.DetailInfo.Value = skill.InfoDesc1;
            });
        }

        public void CheckSkillInfo(int itemID)
        {
            ViewFacade.OpenRoleSkillInfo(rs.GetSkill(itemID));
        }

        /// <summary>
        /// The action is checked with the skill's current level. If the cost demand is met, the
        /// skill is upgraded without buying. Otherwise the shortfall is priced with the single-unit
        /// NORMAL shop entry for the demanded item, and a confirm box upgrades with buying. For
        /// example, 5 required, 2 owned and price 10 give a gold cost of 30.
        /// </summary>
        public void UpgradeSkill(int itemID)
        {
            RoleSkill skill = rs.GetSkill(itemID);
            Dictionary<string, object> context = new Dictionary<string,object>();
            context["level"] = skill.Level;
            ActionResult actionResult = mItemService.TryToDoAction(LocalAction.ROLE_SKILL_UPGRADE, skill, context);
            DemandResult demandResult = actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE);
            if (demandResult.Satisfied)
            {
                rs.UpgradeSkill(itemID, false);
            }
            else
            {
                // Takes the first NORMAL shop entry whose goods alias matches the demanded item
                // and whose GoodsNum is 1, and reads its Value directly.
                int price = mSS.GetShopGoodsList(ShopType.NORMAL).Stream().Filter(shopGoods => shopGoods.GoodsModelAlias == demandResult.Model.Alias && shopGoods.GoodsNum == 1).GetFirst().Value.Price;
                long goldCost = (demandResult.ExpectValue - demandResult.CurrValue) * price;
                Action action = () => rs.UpgradeSkill(itemID, true);
                string desc = (string)Local.Ins["PLAYER_PLAYERINFOVIEW_UPGRADE_SKILL_DESC"];
                ViewFacade.OpenNormalConfirmBox(desc.Formatx(goldCost), action);
            }
        }

        /// <summary>
        /// Shows the reset cost from the role-skill service in a confirm box; the reset runs only
        /// when the player confirms.
        /// </summary>
        public void ResetSkill()
        {
            Action action = () => rs.ResetSkill();
            string desc = (string)Local.Ins["PLAYER_PLAYERINFOVIEW_RESET_SKILL_DESC"];
            ViewFacade.OpenNormalConfirmBox(desc.Formatx(rs.ResetSkillCost), action);
        }

        public void BuySkillBook()
        {
            ViewFacade.OpenShop(2);
        }
        #endregion

        #region 建筑
        /// <summary>
        /// Runs DoUpdateBuildingInfo as a job; the list and auto-build texts are written
        /// asynchronously.
        /// </summary>
        public void UpdateBuildingInfo()
        {
            DoUpdateBuildingInfo().RunAsJob();
        }

        /// <summary>
        /// Builds the list of built buildings below max level, sorts it, fills each row, then
        /// writes the auto-build time, gold and status texts.
        /// </summary>
        IEnumerator<Yieldable> DoUpdateBuildingInfo()
        {
            PlayerBuildingInfoViewData buildingInfo = mViewData.BuildingInfo;
            // Sort order: buildings being upgraded come first, and among them the one with the
            // most time remaining leads. The rest are ordered by level, then by ItemID, both
            // ascending. For example, idle buildings at levels 3 and 5 place the level 3 one
            // first.
            IList<Building> list = bs.GetBuildingList(BuildingState.BUILDED)
                .Stream()
                .Filter(b => !b.IsMaxLevel())
                .Sort((a, b) =>
                {
                    if (bs.HasUpgradeBuilding(a.ID) && !bs.HasUpgradeBuilding(b.ID))
                    {
                        return -1;
                    }
                    if (!bs.HasUpgradeBuilding(a.ID) && bs.HasUpgradeBuilding(b.ID))
                    {
                        return 1;
                    }
                    if (bs.HasUpgradeBuilding(a.ID) && bs.HasUpgradeBuilding(b.ID))
                    {
                        BuildQueue queueA = bs.GetBuildingBuildQueue(a.ID);
                        BuildQueue queueB = bs.GetBuildingBuildQueue(b.ID);
                        if (queueA.TimeTrigger.CurrRemain > queueB.TimeTrigger.CurrRemain)
                        {
                            return -1;
                        }
                        if (queueA.TimeTrigger.CurrRemain == queueB.TimeTrigger.CurrRemain)
                        {
                            return 0;
                        }
                        return 1;
                    }
                    if (a.Level == b.Level)
                    {
                        return a.ItemID - b.ItemID;
                    }
                    return a.Level - b.Level;
                }).ToList();
            yield return buildingInfo.BuildingList.RefreshDataListAsync<Building>(list, (data, building) =>
            {
                data.ItemID.Value = building.ItemID;
                data.IconName.Value = building.TypeModel.ItemID.ToString();
                data.Name.Value = building.Name + "  Lv." + building.Level;
                // Upgrading rows show the progress bar and free-CD flag. Idle rows show their
                // build time, and name and time turn red when the normal upgrade action, checked
                // against the imperial city and the building, is not satisfied.
                if (bs.HasUpgradeBuilding(building.ID))
                {
                    BuildQueue queue = bs.GetBuildingBuildQueue(building.ID);
                    TimeTrigger tg = queue.TimeTrigger;
                    data.Builded.Value = true;
                    data.NotBuild.Value = false;
                    data.ShowFreeCD.Value = mVipService.CanFree(queue.TimeTrigger);
                    data.CDBar.Update(tg.CurrSchedule, tg.CurrRemain.FormatTimeSpan());
                }
                else
                {
                    data.Builded.Value = false;
                    data.NotBuild.Value = true;
                    data.ShowFreeCD.Value = false;
                    data.CD.Value = building.BuildCD.FormatTimeSpan(true);
                    Building imperialCity = bs.GetBuilding((int)Local.Ins["BUILDING_IMPERIAL_CITY_ITMEID"]);
                    Dictionary<string, object> context = new Dictionary<string, object>();
                    context["imperialCity"] = imperialCity;
                    context["building"] = building;
                    ActionResult actionResult = mItemService.TryToDoAction(LocalAction.BUILDING_UPGRADE_NORMAL, building.TypeModel, context);
                    if(!actionResult.Satisfied)
                    {
                        data.Name.Value = data.Name.Value.FormatColor(Color.red);
                        data.CD.Value = data.CD.Value.FormatColor(Color.red);
                    }
                }
            });
            string desc = CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_INFO");
            if (bs.AutoUpgradeTimeTrigger.IsNotNull() && !bs.AutoUpgradeTimeTrigger.Completed)
            {
                desc += CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_TIME").Formatx(bs.AutoUpgradeTimeTrigger.TotalRemain.FormatTimeSpan()).FormatColor(Color.green);
            }
            buildingInfo.TimeInfo.Value = desc;
            // Shows the current SYCEE amount in the auto-build gold text.
            desc = CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_GOLD");
            buildingInfo.GoldInfo.Value = desc.Formatx(mResService.GetResourceNum(ResourcesType.SYCEE));
            buildingInfo.AutoBuild.Value = bs.AutoUpgrade;
            if(!bs.AutoUpgrade)
            {
                buildingInfo.AutoBuildStatus.Value = CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_STATUS_1");
            }
            else
            {
                buildingInfo.AutoBuildStatus.Value = CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_STATUS_2");
            }
            
        }

        public void CheckBuildingInfo(int itemID)
        {
            ViewFacade.OpenBuildingInfo(bs.GetBuilding(itemID));
        }

        /// <summary>
        /// With a free queue, either upgrades at once or opens the upgrade view when the normal
        /// upgrade demands are not met. With no free queue, it goes to buying another building
        /// position.
        /// </summary>
        public void UpgradeBuilding(int itemID)
        {
            if (bs.HasEmptyQueue())
            {
                Building building = bs.GetBuilding(itemID);
                Building imperialCity = bs.GetBuilding((int)Local.Ins["BUILDING_IMPERIAL_CITY_ITMEID"]);
                Dictionary<string, object> context = new Dictionary<string, object>();
                context["imperialCity"] = imperialCity;
                context["building"] = building;
                ActionResult actionResult = mItemService.TryToDoAction(LocalAction.BUILDING_UPGRADE_NORMAL, building.TypeModel, context);
                if (!actionResult.Satisfied)
                {
                    ViewFacade.OpenBuildingUgrade(building, false);
                }
                else
                {
                    bs.Upgrade(itemID, BuildingUpgradeType.NORMAL);
                }
            }
            else
            {
                bs.BuyBuildingPos();
            }
        }

        //开启自动升级
        public void BuyAutoBuild()
        {
            Action action = () => bs.BuyAutoUpgrade();
            string desc = (string)Local.Ins["PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_BUY_INFO"];
            ViewFacade.OpenNormalConfirmBox(desc.Formatx(mItemService.TryToDoAction(LocalAction.BUILDING_AUTO_BUILDING_NORMAL, mItemService.GetItemModels<BuildQueueModel>(SGItemType.BUILDING_QUEUE)[0]).GetFirstCostDemandResult().ExpectValue), action);
        }

        /// <summary>
        /// Reads the toggle's new value. When the toggle is on but the auto-upgrade trigger has
        /// completed, it floats the end message and sets the toggle and status back to off instead
        /// of calling the service. When the toggle is off, it cancels auto-upgrade.
        /// </summary>
        public void SetAutoBuild()
        {
            if ((bool)mViewData.BuildingInfo.AutoBuild)
            {
                if (bs.AutoUpgradeTimeTrigger.Completed)
                {
                    mFS.Float(CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_END_INFO"));
                    mViewData.BuildingInfo.AutoBuild.Value = false;
                    mViewData.BuildingInfo.AutoBuildStatus.Value = CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_STATUS_1");
                }
                else
                {
                    bs.SetAutoUpgrade();
                }
            }
            else
            {
                bs.CancelAutoUpgrade();
            }
        }

        /// <summary>
        /// Returns when the building has no queue. A VIP free speed-up is used when the trigger
        /// allows one. Otherwise the speed-up view is opened with the gold cost for the current
        /// remaining time, a goods action and a gold action.
        /// </summary>
        public void SpeedUpBuilding(int itemID)
        {
            Building building = bs.GetBuilding(itemID);
            BuildQueue queue = bs.GetBuildingBuildQueue(building.ID);
            if (queue.IsNull()) { return; }
            if (mVipService.CanFree(queue.TimeTrigger))
            {
                bs.SpeedUp(queue.ID, BuildingSpeedType.VIP);
            }
            else
            {
                SpeedUpInfo speedUpInfo = new SpeedUpInfo();
                speedUpInfo.ItemID = building.TypeModel.ItemID;
                speedUpInfo.Name = building.Name;
                speedUpInfo.Level = building.Level;
                speedUpInfo.TimeTrigger = queue.TimeTrigger;
                speedUpInfo.ShopGoodsItemIDs = (string)Local.Ins["COMMON_SPEEDUPVIEW_BUILDING_ITEMIDS"];
                ActionResult actionResult = mItemService.TryToDoAction(LocalAction.BUILDING_BUILD_QUEUE_SPEED_UP_GOLD, queue, new Dictionary<string, object> { { "remainTimes", queue.TimeTrigger.CurrRemain } });
                speedUpInfo.GoldCost = actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE).ExpectValue;
                // The goods speed-up uses GOODS_AUTO_BUY when the view reports that items must be
                // bought, otherwise GOODS; the view's callback is passed on to the building
                // service.
                speedUpInfo.SpeedUpAction = (CostStuffDTO dto, bool needBuy, Action<bool> callback) => {
                    BuildingSpeedType type = BuildingSpeedType.GOODS;
                    if(needBuy)
                    {
                        type = BuildingSpeedType.GOODS_AUTO_BUY;
                    }
                    bs.SpeedUpByGoods(queue.ID,
                        dto,
                        type, callback);
                };
                speedUpInfo.GoldSpeedUpAction = callback => bs.SpeedUp(queue.ID, BuildingSpeedType.SYCEE, callback);
                ViewFacade.OpenSpeedUp(speedUpInfo);
            }
        }
        #endregion

        public void OpenPeakednessDataTip(PlayerPeakednessDataItemVD vd)
        {
            ViewFacade.OpenPeakednessDataTip(vd);
        }
    }
}
