/*
 * Drives the academe building screen: tab 0 shows the building's upgrade info, and any other tab
 * lists its technologies with their research state. On entry it stores the building and its
 * producer, then selects a tab. While the sub view is active it listens to production events for
 * this building's producer and to academe events, and each of these redraws the list. The list is
 * rebuilt asynchronously from the service's techs, sorted by research state, with UpdateTech
 * filling each row. Button handlers called from AcademeView start, cancel or speed up research
 * through ProductionService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MAcademe.Domain;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MProduction.Domain;
using FF.IOC.Injection;
using FF.Common.Stream;
using FF.Event;
using FF.Worker;

namespace Assets.Src.SG.M.MAcademe.View
{
    class AcademePresenter : BasicBuildingPresenter
    {
        [Inject]
        private AcademeViewData mViewData;
        [Inject]
        private AcademeService mAcademeService;
        [Inject]
        private AcademeEventGroup mAcademeEventGroup;
        [Inject]
        private ProductionService mProductionService;
        [Inject]
        private ProductionEventGroup mProductionEG;
        [Inject]
        private ItemService mItemService;
        [Inject]
        private VipService mVS;
        [Inject]
        private FloatService mFloatService;
        [Inject]
        private VipService mVipService;
        /// <summary>
        /// Set in OnViewEnter from the view arguments and returned by CurrBuilding, so OnViewEnter
        /// must run before any method that reads the building's ProducerID.
        /// </summary>
        private Building mCurrBuilding;

        /// <summary>
        /// May stay null if the production service has no producer for the building at entry;
        /// UpdateTech retries the lookup every time it runs while this is null.
        /// </summary>
        private Producer mProducer;
        
        protected override Building CurrBuilding
        {
            get { return mCurrBuilding; }
        }

        protected override BuildingUpgradeViewData ViewData
        {
            get { return mViewData.BuildingUpgradeInfo; }
        }

        /// <summary>
        /// Runs when the academe event group reports a tech level-up; it only shows a floating
        /// image and does not redraw anything.
        /// </summary>
        private void OnTechLevelUp()
        {
            mFloatService.FloatImage("yanjiuchenggong");
        }

        /// <summary>
        /// args[0] must be the Building and args[1] the tab index as an int; the producer is only
        /// fetched when the production service already has it.
        /// </summary>
        public override void OnViewEnter(object[] args)
        {
            mCurrBuilding = (Building)args[0];
            if (mProductionService.HasProducer(mCurrBuilding.Model.ProducerID))
            {
                mProducer = mProductionService.GetProducer(mCurrBuilding.Model.ProducerID);
            }

            SelectTab((int) args[1]);
        }

        protected override void OnSubViewActivated()
        {
            base.OnSubViewActivated();
            UpdateTechList();
            // The producer ID is captured once, so the filters below pass only events from this
            // building's producer and not from other buildings' producers.
            var producerID = CurrBuilding.Model.ProducerID;
            mProductionEG.onTaskAdded.AddHandler(OnTaskAddedHandler)
             .Filter(producer => producer.ItemID == producerID);
            mProductionEG.onTaskRemoved.AddHandler(OnTaskRemovedHandler)
                .Filter(producer => producer.ItemID == producerID);
            mProductionEG.onProduceStep.AddHandler(OnProduceStepHandler)
             .Filter(producer => producer.ItemID == producerID);
            mAcademeEventGroup.OnTechListChanged.AddHandler(OnTechListChanged);
            mAcademeEventGroup.OnTechLevelUp.AddHandler(OnTechLevelUp);
        }

        /// <summary>
        /// Removes exactly the handlers added in OnSubViewActivated, so no redraw or floating image
        /// runs while the sub view is inactive.
        /// </summary>
        protected override void OnSubViewDeactivate()
        {
            base.OnSubViewDeactivate();
            mProductionEG.onTaskAdded.RemoveHandler(OnTaskAddedHandler);
            mProductionEG.onTaskRemoved.RemoveHandler(OnTaskRemovedHandler);
            mProductionEG.onProduceStep.RemoveHandler(OnProduceStepHandler);
            mAcademeEventGroup.OnTechListChanged.RemoveHandler(OnTechListChanged);
            mAcademeEventGroup.OnTechLevelUp.RemoveHandler(OnTechLevelUp);
        }
       
        /// <summary>
        /// Asks the service for the tech list; the list is redrawn when OnTechListChanged fires,
        /// not here.
        /// </summary>
        private void GetTechListInfo()
        {
            mAcademeService.GetTechListInfo();
        }

        
        private void OnTechListChanged()
        {
            UpdateTechList();
        }

        private void OnTaskAddedHandler(Producer producer, ProduceTask task)
        {
            UpdateTechList();
        }

        private void OnTaskRemovedHandler(Producer producer, ProduceTask task)
        {
            UpdateTechList();
        }

        /// <summary>
        /// On each production step this refreshes only the row of the tech being researched rather
        /// than the whole list; it does nothing when no task is in production or no row's ItemID
        /// matches the task's first product.
        /// </summary>
        private void OnProduceStepHandler(Producer producer)
        {
            var task = producer.GetTaskInProduction();
            if (task.IsNotNull())
            {
                var stream = mViewData.TechList.DataList.Stream().Filter(vd => vd.ItemID.Value == task.FirstProduct.ItemID);
                if (stream.IsNotNull())
                {
                    var vd = stream.GetFirst();
                    if (vd.HasValue)
                    {
                        // The tech is fetched again from the service by the row's ItemID, so
                        // UpdateTech recomputes its CD and state.
                        UpdateTech(stream.GetFirst().Value, mAcademeService.GetTech((int)stream.GetFirst().Value.ItemID));
                    }
                }
            }
        }

        /// <summary>
        /// 更新科技列表
        /// </summary>
        private void UpdateTechList()
        {
            DoUpdateTechList().RunAsJob();
        }

        /// <summary>
        /// Runs as a job, so UpdateTechList returns at once; RefreshDataListAsync receives the
        /// sorted techs and calls UpdateTech to bind each row.
        /// </summary>
        private IEnumerator<Yieldable> DoUpdateTechList()
        {
            yield return mViewData.TechList.RefreshDataListAsync(GetSortTechList(), UpdateTech);
        }

        /// <summary>
        /// Orders techs in four groups: the tech in production, then queued techs by ascending task
        /// ID, then techs with no task whose upgrade requirements are met, then the rest. Example:
        /// task IDs 7 (in production), 9 and 4 (queued) give 7, 4, 9, followed by the techs without
        /// a task. Each tech ItemID must be unique, because Dictionary.Add throws on a repeated
        /// key.
        /// </summary>
        private IList<AcademeTechnology> GetSortTechList()
        {
            IDictionary<int, ProduceTask> taskMap = new Dictionary<int, ProduceTask>();
            // Looks up each tech's task once; a null value means the tech has no task in this
            // producer.
            mAcademeService.TechStream.ForEach(i => taskMap.Add(i.ItemID, GetTask(i.ItemID)));

            var inProductionStream = mAcademeService.TechStream.Filter(item => taskMap.Get(item.ItemID).IsNotNull());
            var pauseStream = mAcademeService.TechStream.Filter(item => taskMap.Get(item.ItemID).IsNull());

            // The comparator returns 1 when a's task ID is greater than or equal to b's, so queued
            // tasks come out in ascending ID order.
            var runningStream = inProductionStream.Filter(item => taskMap.Get(item.ItemID).InProduction).Concat(inProductionStream.Filter(item => taskMap.Get(item.ItemID).InProduction == false).Sort((a, b) => taskMap.Get(a.ItemID).ID >= taskMap.Get(b.ItemID).ID ? 1 : -1));
            var listStream = runningStream.Concat(pauseStream.Filter(item => GetUpgradeActionResult(item).Satisfied)).Concat(pauseStream.Filter(item => !GetUpgradeActionResult(item).Satisfied));
            return listStream.ToList();
        }

        /// <summary>
        /// 更新科技信息
        /// </summary>
        /// <param name="vd"></param>
        /// <param name="tech"></param>
        private void UpdateTech(AcademeTechnologyViewData vd, AcademeTechnology tech)
        {
            // The task is null when the tech has no task; the row then gets null, and showFree is
            // false.
            var task = GetTask(tech.ItemID);
            // Retries the producer lookup when it was missing at entry, so CD reflects the
            // producer's capacity as soon as the producer exists.
            if (mProducer == null && mProductionService.HasProducer(CurrBuilding.Model.ProducerID))
            {
                mProducer = mProductionService.GetProducer(CurrBuilding.Model.ProducerID);
            }
            if (mProducer != null)
            {
                // Overwrites tech.CD with BaseCD adjusted by the producer's SCIENCE_UPG_TIME
                // capacity; without a producer, CD keeps its current value.
                tech.CD = mProducer.GetFinalCapacity(CapacityType.SCIENCE_UPG_TIME, (int)tech.BaseCD);
            }
            // showFree is true only when a task exists and the VIP service can finish its
            // remaining time for free.
            vd.Update(tech, task, GetUpgradeActionResult(tech), CurrBuilding.Name, task.IsNotNull() && mVipService.CanFree(task.CurrRemain));
        }

        /// <summary>
        /// Checks whether the tech's upgrade can be done now, passing its current level as the
        /// "level" parameter; AcademeTechInfoPresenter runs the same check.
        /// </summary>
        private ActionResult GetUpgradeActionResult(AcademeTechnology tech)
        {
            return mItemService.TryToDoAction((LocalAction)1103001000, tech, new Dictionary<string, object> { {"level", tech.Level} });
        }

        /// <summary>
        /// Returns the first task of this building's producer whose first product is the tech, or
        /// null when the producer is missing or no task matches.
        /// </summary>
        private ProduceTask GetTask(int itemID)
        {
            if (mProductionService.HasProducer(CurrBuilding.Model.ProducerID))
            {
                return mProductionService.GetProducer(CurrBuilding.Model.ProducerID).GetAllTasks().Search(task => task.FirstProduct.ItemID == itemID);
            }
            return null;
        }

        #region Event

        public void ShowTechInfo(int itemID)
        {
            ViewFacade.OpenAcademeTechnology(itemID);
        }

        public void UpgradeTech(int itemID)
        {         
            // Queues one unit of the tech in this building's producer.
            mProductionService.Produce(CurrBuilding.Model.ProducerID, itemID, 1);
        }

        /// <summary>
        /// Cancel runs only if the player confirms, and the task is looked up by itemID at that
        /// moment.
        /// </summary>
        public void StopUpgradeTech(int itemID)
        {
            ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("ACADEME_TECH_CANCEL_UPGRADE"), () => mProductionService.Cancel(CurrBuilding.Model.ProducerID, GetTask(itemID).ID));
        }

        /// <summary>
        /// Reads the timer of the producer's in-production task. If VIP can finish it for free, the
        /// VIP speed-up runs directly; otherwise the speed-up view opens with gold and goods
        /// options.
        /// </summary>
        public void QuickUpgradeTech(int itemID)
        {
            var producer = mProductionService.GetProducer(mCurrBuilding.Model.ProducerID);
            var task = producer.GetTaskInProduction();
            var timeTrigger = task.TimeTrigger;
            if (mVS.CanFree(timeTrigger))
            {
                mProductionService.SpeedUp(mCurrBuilding.Model.ProducerID, ProduceSpeedType.SCIENCE_PRODUCE_SPEED_UP_VIP, null);
            }
            else
            {
                var info = new SpeedUpInfo();
                info.ItemID = itemID;
                info.Name = mAcademeService.GetTech(itemID).Name;
                info.Level = mAcademeService.GetTech(itemID).Level;
                info.TimeTrigger = timeTrigger;
                info.ShopGoodsItemIDs = CommonExtensions.GetLan("COMMON_SPEEDUPVIEW_ACADEME_TECH_ITEMIDS");
                long remain = info.TimeTrigger.TotalRemain;
                // The gold cost comes from a Lua function whose source is a language entry; it is
                // called with the remaining time and the result is converted to an int.
                info.GoldCost = Convert.ToInt32(LuaService.Ins.DoFuncString<double>(CommonExtensions.GetLan("COMMON_SPEEDUP_GOLD_COST_LUA"), remain));
                info.GoldSpeedUpAction =
                    callback =>
                    mProductionService.SpeedUp(mCurrBuilding.Model.ProducerID,
                                               ProduceSpeedType.SCIENCE_PRODUCE_SPEED_UP_SYCEE, callback);
                // needBuy switches the goods speed-up to the AUTO_BUY speed type before calling
                // SpeedUpByGoods.
                info.SpeedUpAction =
                    (dto, needBuy, callback) =>
                    {
                        var speedUpByGoodsType = ProduceSpeedType.SCIENCE_PRODUCE_SPEED_BY_GOODS;
                        if (needBuy)
                        {
                            speedUpByGoodsType = ProduceSpeedType.SCIENCE_PRODUCE_SPEED_BY_GOODS_AUTO_BUY;
                        }
                        mProductionService.SpeedUpByGoods(mCurrBuilding.Model.ProducerID, dto, speedUpByGoodsType, callback);
                    };
                ViewFacade.OpenSpeedUp(info);
            }
        }

        /// <summary>
        /// Tab 0 shows the building upgrade info; any other index requests the tech list from the
        /// academe service.
        /// </summary>
        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);
            if (index == 0)
            {
                UpdateBuilding();
            }
            else
            {
                GetTechListInfo();
            }
        }

        #endregion
    }
}
