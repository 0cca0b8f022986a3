/*
 * Drives the parade-ground page, which has an upgrade tab, a soldier-transformation tab and a
 * production-task tab. OnViewLoad takes the building from the view arguments, looks up its
 * producer and fills the task list. Once the sub-view is active, production events for that
 * producer keep the task rows current. SelectTab is called by the view, and for the first two tabs
 * it rebuilds that tab's content. The transform list uses the highest-level barracks as its target
 * building. Cancel and speed-up go through confirmation and speed-up dialogs whose callbacks call
 * the production service with this producer's ID.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MParadeGround.View
{
	/// <summary>
	/// 校场页面呈现器
	/// </summary>
	class ParadeGroundPresenter : BasicBuildingPresenter
	{
        [Inject(false)]
        private ParadeGroundViewData mViewData;
        [Inject(false)]
        private ProductionEventGroup mPEG;
        [Inject(false)]
        private ProductionService mProductionService;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private BarracksService mBarracksService;
        [Inject(false)]
        private BuildingService mBuildingService;
        [Inject(false)]
        private CommonEventGroup mCEG;
        [Inject(false)]
        private VipService mVS;

        private int mBuildingItemID;
        /// <summary>
        /// The parade-ground building passed to the view; base upgrade logic reads it through
        /// CurrBuilding.
        /// </summary>
        private Building mCurrBuilding;
        /// <summary>
        /// The barracks picked in UpdateSoldierList; every soldier row shows and checks its
        /// transform against this building.
        /// </summary>
        private Building mTargetBuilding;
        /// <summary>
        /// The building's producer, set only when the production service has one for the building's
        /// producer ID.
        /// </summary>
        private Producer mProducer;

        protected override Building CurrBuilding
        {
            get
            {
                return mCurrBuilding;
            }
        }
        protected override BuildingUpgradeViewData ViewData
        {
            get
            {
                return this.mViewData.BuildingUpgradeInfo;
            }
        }

        /// <summary>
        /// The first view argument must be the Building this page was opened for.
        /// </summary>
        public override void OnViewLoad(object[] args)
        {
            mCurrBuilding = (Building)args[0];
            mBuildingItemID = mCurrBuilding.ItemID;
            var producerItemID = mCurrBuilding.Model.ProducerID;
            // Existing tasks are loaded only when a producer exists for this ID; otherwise the
            // task list stays as it was.
            if(mProductionService.HasProducer(producerItemID))
            {
                mProducer = mProductionService.GetProducer(producerItemID);
                UpdateProducerTask(mProducer.GetAllTasks());

            }
        }

        protected override void OnSubViewActivated()
        {
            // Each filter passes only events whose producer has the same ItemID as this page's
            // producer, so other buildings' production does not touch these rows.
            mPEG.onTaskAdded.AddHandler(OnTaskAddedHandler).Filter(producer =>
            {
                return producer.ItemID == mProducer.ItemID;
            });
            mPEG.onTaskRemoved.AddHandler(OnTaskRemovedHandler).Filter(producer =>
            {
                return producer.ItemID == mProducer.ItemID;
            });
            mPEG.onProduceStep.AddHandler(OnProduceStepHandler).Filter(producer =>
            {
                return producer.ItemID == mProducer.ItemID;
            });
        }

        

        /// <summary>
        /// Removes the three handlers added on activation, so an inactive page stops updating its
        /// rows.
        /// </summary>
        protected override void OnSubViewDeactivate()
        {
            mPEG.onTaskAdded.RemoveHandler(OnTaskAddedHandler);
            mPEG.onTaskRemoved.RemoveHandler(OnTaskRemovedHandler);
            mPEG.onProduceStep.RemoveHandler(OnProduceStepHandler);
        }

        /// <summary>
        /// A new task is added as a row and the page switches to tab 2 so the player sees the
        /// queued task.
        /// </summary>
        private void OnTaskAddedHandler(Producer producer, ProduceTask task)
        {
            mViewData.ProducerTask.AddTask(task, (data, _task) =>
            {
                this.SetTaskInfo(data, _task);
            });
            SelectTab(2);
        }

        private void OnTaskRemovedHandler(Producer producer, ProduceTask task)
        {
            mViewData.ProducerTask.RemoveTask(task.ID);
        }

        /// <summary>
        /// On each production step, every listed row re-reads its task from the producer by ID and
        /// is filled again, which refreshes counts and remaining time.
        /// </summary>
        private void OnProduceStepHandler(Producer producer)
        {
            var taskList = mViewData.ProducerTask.ProducerTaskList.DataList;
            foreach (var taskVD in taskList)
            {
                var taskID = taskVD.TaskID;
                var task = producer.GetTask(taskID);
                this.SetTaskInfo(taskVD, task);
            }
        }


        /// <summary>
        /// Tab 2, the task list, has no case below because the event handlers keep it current.
        /// </summary>
        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);
            switch(index)
            {
                case 0:     //升级
                    UpdateBuilding();
                    break;
                case 1:     //士兵转化
                    UpdateSoldierList();
                    break;
            }
        }

        private void UpdateSoldierList()
        {
            // The comparator returns b.Level - a.Level, which orders higher levels first, so
            // element 0 is the barracks with the highest level.
            mTargetBuilding = mBuildingService.GetBuildingList(BuildingType.BARRACKS, (Building a, Building b) =>
            {
                return b.Level - a.Level;
            })[0];
            // Each transformable soldier becomes one row, filled by UpdataSoldierViewData.
            mViewData.ProductList.RefreshDataList<Soldier>(mBarracksService.GetTransformSoldierList(), UpdataSoldierViewData);
        }

        private void UpdataSoldierViewData(ProductionItemViewData data, Soldier soldier)
        {
            var param = new Dictionary<string, object>();
            param["building"] = mTargetBuilding;
            // Checks whether the normal soldier transform can be done into the target barracks;
            // the result drives the row's demand display.
            var ar = mItemService.TryToDoAction(LocalAction.SOLDIER_TRANSFORM_NORMAL, soldier, param);
            // The soldier's base transform time is adjusted by the producer's transform-time
            // capacity.
            var transTime = mProducer.GetFinalCapacity(CapacityType.SOLDIER_TRANS_TIME, (int)soldier.BasicTransTime);
            // Rounds up to the next multiple of 1000, for example 61500 becomes 61500 + 1000 - 500
            // = 62000, while 62000 is left unchanged.
            if (transTime % 1000 > 0)
            {
                transTime = transTime + 1000 - transTime % 1000;
            }
            long times = transTime;
            // The time is widened to long so the FormatTimeSpan extension can format it in days,
            // hours, minutes and seconds.
            data.Update(soldier, ar, soldier.Number, mTargetBuilding.Name, times.FormatTimeSpan(false, "d", "h", "m", "s").FormatColor(Color.white));
            // Overrides the row name set by Update with the soldier name colored by its quality.
            data.Name.Value = soldier.Name.FormatColor(soldier.Quality.GetColor());
        }
        private void UpdateProducerTask(IList<ProduceTask> list)
        {
            this.mViewData.ProducerTask.UpdateTaskList(list, (data, task) =>
            {
                this.SetTaskInfo(data, task);
            });
        }

        /// <summary>
        /// Fills one task row and also refreshes the matching soldier row, so the two tabs stay in
        /// step.
        /// </summary>
        private void SetTaskInfo(ProducerTaskViewData vd, ProduceTask task)
        {
            var soldierModel = mItemService.GetItemModel<SoldierModel>(task.FirstProduct.ItemID);
            vd.UpdateTask(task);
            // Shows the soldier name with the count still to produce; for TotalNumber 10 and
            // Number 4 the suffix is "*6".
            vd.Name.Value = string.Format("{0}*{1}", soldierModel.Name.FormatColor(soldierModel.Quality.GetColor()), task.TotalNumber - task.Number);
            RefreshSoldier(mBarracksService.GetSoldier(soldierModel.ItemID));
            // The free-finish hint depends on the VIP service's check of the task's total
            // remaining time.
            vd.ShowFreeDesc.Value = mVS.CanFree(task.TotalRemain);
        }

        private void RefreshSoldier(Soldier soldier)
        {
            var vds = mViewData.ProductList.DataList;
            // The product list is empty until tab 1 has been filled, so soldier rows are refreshed
            // only after that.
            if(vds.Count>0)
            {
                // The soldier's TransformIndex is used as its row position, so it must match the
                // order of GetTransformSoldierList.
                UpdataSoldierViewData(vds[soldier.TransformIndex],soldier);
            }
        }

        public void TransformSoldier(ProductionItemViewData vd)
        {
            // Applies FilterIn with COST_DEMAND_GE to the row's action result before that result
            // goes to the produce dialog.
            vd.ActionResult.Value.FilterIn(SGDemandType.COST_DEMAND_GE);
            // The produce dialog receives this producer, the chosen soldier's item ID and the
            // filtered action result.
            ViewFacade.OpenBarracksProduce(mProducer.ItemID, (int)vd.ItemID, vd.ActionResult.Value, true);
        }

        /// <summary>
        /// 取消生产
        /// </summary>
        /// <param name="vd"></param>
        public void CancelProduce(ProducerTaskViewData vd)
        {
            // The cancel runs only if the confirm box calls this callback; the task ID comes from
            // the clicked row.
            var callBack = new Action(()=> {
                mProductionService.Cancel(mProducer.ItemID,vd.TaskID);
            });
            this.ViewFacade.OpenNormalConfirmBox(Local.Ins["PARADE_GROUND_CANCEL_PRODUCE_TIP"].To_String(), callBack);

          
        }

        /// <summary>
        /// 加速生产
        /// </summary>
        /// <param name="taskVD"></param>
        public void SpeedUpProduce(ProducerTaskViewData taskVD)
        {
            // The speed-up dialog shares the task's time trigger, so its countdown follows the
            // real task.
            var task = taskVD.Task.Value;
            var trigger = task.TimeTrigger;
            var suinfo = new SpeedUpInfo();
            suinfo.ItemID = task.FirstProduct.ItemID;
            var soldier = mBarracksService.GetSoldier(suinfo.ItemID);
            suinfo.Name = soldier.Name;
            suinfo.TimeTrigger = trigger;
            // The allowed speed-up goods item IDs are read from a localized string rather than
            // from code.
            suinfo.ShopGoodsItemIDs = Local.Ins["COMMON_SPEEDUPVIEW_SOLIDER_ITEMIDS"].To_String();
            var totalRemainTime = suinfo.TimeTrigger.TotalRemain;
            // The gold cost comes from a Lua function stored as localized text, called with the
            // remaining time; Convert.ToInt32 rounds the double to the nearest integer.
            suinfo.GoldCost = Convert.ToInt32(LuaService.Ins.DoFuncString<double>(CommonExtensions.GetLan("COMMON_SPEEDUP_GOLD_COST_LUA"), totalRemainTime));
            // A gold speed-up acts on the whole producer, not on one task ID.
            suinfo.GoldSpeedUpAction = (callback) =>
            {
                this.mProductionService.SpeedUp(mProducer.ItemID, ProduceSpeedType.SOLDIER_TRANSFORM_SPEED_UP_SYCEE, callback);
            };
            // When the dialog reports that goods must be bought, the auto-buy variant is sent
            // instead of the plain goods speed-up.
            suinfo.SpeedUpAction = (dto, needBuy, callback) =>
            {
                ProduceSpeedType autoBuy = ProduceSpeedType.SOLDIER_TRANSFORM_SPEED_BY_GOODS;
                if (needBuy)
                {
                    autoBuy = ProduceSpeedType.SOLDIER_TRANSFORM_SPEED_BY_GOODS_AUTO_BUY;
                }
                this.mProductionService.SpeedUpByGoods(mProducer.ItemID, dto, autoBuy, callback);
            };
            this.ViewFacade.OpenSpeedUp(suinfo);
        }
    }
}
