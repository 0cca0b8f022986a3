/*
 * Drives the barracks building view. OnViewLoad takes the Building from args[0], looks up that
 * building's producer and fills the task list. OnSubViewActivated subscribes to producer
 * task-added, task-removed and step events, filtered to that producer's ItemID, plus soldier
 * changes; OnSubViewDeactivate removes the same handlers. Tab 0 refreshes building data and tab 1
 * rebuilds the soldier list. Produce, cancel and speed-up requests go to ProductionService,
 * through ViewFacade dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MBarracks.Domain;
using FF.Event;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.DTO;
using Assets.Src.Core.Common;
using UnityEngine;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MProduction;
using FF.IOC.Injection;
using Assets.Src.SG.M.MBuilding.Domain;
using SLua;

namespace Assets.Src.SG.M.MBarracks.View
{
    class BarracksPresenter : BasicBuildingPresenter
    {
        [Inject]
        private BarracksViewData mViewData;

        [Inject]
        private BarracksService mBarracksService;

        [Inject]
        private ItemService mItemService;

        [Inject]
        private ProductionService mProductionService;

        [Inject]
        private ProductionEventGroup mPEG;

        [Inject]
        private BarracksEventGroup mBEG;
        
        [Inject]
        private CommonEventGroup mCEG;

        [Inject]
        private VipService mVS;

        /// <summary>
        /// Set in OnViewLoad. mProducer stays null when the building's ProducerID has no producer,
        /// yet the event filters and several actions read mProducer.ItemID.
        /// </summary>
        private int mBuildingItemID;
        private Building mCurrBuilding;
        private Producer mProducer;

        protected override Building CurrBuilding
        {
            get { return mCurrBuilding; }
        }

        protected override BuildingUpgradeViewData ViewData
        {
            get { return mViewData.BuildingUpgradeInfo; }
        }

        public override void OnViewLoad(params object[] args)
        {
            // args[0] must be a Building; any other type makes the cast throw.
            mCurrBuilding = (Building)args[0];
            mBuildingItemID = mCurrBuilding.ItemID;

            var producerID = mCurrBuilding.Model.ProducerID;
            // The task list is filled only when the producer exists; otherwise it keeps whatever
            // it held before.
            if (mProductionService.HasProducer(producerID))
            {
                mProducer = mProductionService.GetProducer(producerID);
                UpdateProducerTask(mProducer.GetAllTasks());
            }
        }

        protected override void OnSubViewActivated()
        {
            // Each filter compares the sender's ItemID with this view's producer, so events from
            // other producers never reach these handlers.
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

            mBEG.onSoldierChanged.AddHandler(OnSoldierChangedHandler);
        }

        protected override void OnSubViewDeactivate()
        {
            // Removes the same method groups added on activation, so repeated activate/deactivate
            // cycles do not stack handlers.
            mPEG.onTaskAdded.RemoveHandler(OnTaskAddedHandler);
            mPEG.onTaskRemoved.RemoveHandler(OnTaskRemovedHandler);
            mPEG.onProduceStep.RemoveHandler(OnProduceStepHandler);

            mBEG.onSoldierChanged.RemoveHandler(OnSoldierChangedHandler);
        }

        private void OnSoldierChangedHandler(Soldier soldier)
        {
            RefreshSoldier(soldier);
        }

        private void UpdateProducerTask(IList<ProduceTask> list)
        {
            mViewData.ProducerTask.UpdateTaskList(list, (data, task) => 
            {
                SetTaskInfo(data, task);
            });
        }

        private void OnTaskAddedHandler(Producer producer, ProduceTask task)
        {
            mViewData.ProducerTask.AddTask(task, (data, _task) => 
            {
                SetTaskInfo(data, _task);
            });

            // Switches to tab 2 after the new task row has been added. SelectTab runs no refresh
            // for index 2.
            SelectTab(2);
        }

        private void OnTaskRemovedHandler(Producer producer, ProduceTask task)
        {
            mViewData.ProducerTask.RemoveTask(task.ID);
        }

        private void SetTaskInfo(ProducerTaskViewData vd, ProduceTask task)
        {
            var itemID = task.FirstProduct.ItemID;
            var model = mItemService.GetItemModel<SoldierModel>(itemID);
            // Count still to produce: a task with TotalNumber 10 and Number 3 shows as "Name*7".
            var restNum = task.TotalNumber - task.Number;

            vd.UpdateTask(task);
            vd.Name.Value = model.Name.FormatColor(Qualitys.GetColor(model.Quality)) + "*" + restNum;

            // Also refreshes the owned count for this soldier type, so every task update keeps the
            // product list in step.
            RefreshSoldier(mBarracksService.GetSoldier(itemID));
        }

        private void RefreshSoldier(Soldier soldier)
        {
            // Uses soldier.Index as the row position in ProductList. When tab 1 has never been
            // filled the list is empty and nothing is updated.
            var productItemList = mViewData.ProductList.DataList;
            if (productItemList.Count > 0)
            {
                productItemList[soldier.Index].OwnNum.Value =
                    string.Format((string)Local.Ins["BARRACKS_OWN_NUM"], soldier.Number);
            }
        }

        private void OnProduceStepHandler(Producer producer)
        {
            var taskList = mViewData.ProducerTask.ProducerTaskList.DataList;

            // On every production step, each displayed task is fetched again by TaskID from the
            // producer and its row re-rendered.
            for (var index = 0; index < taskList.Count; index++)
            {
                var taskVD = taskList[index];

                var taskID = taskVD.TaskID;
                var task = producer.GetTask(taskID);
                SetTaskInfo(taskVD, task);
            }
        }

        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);

            // Only tabs 0 and 1 trigger a refresh here; any other index just switches the view.
            if (index == 0)
            {
                UpdateBuilding();
            }
            else if (index == 1)
            {
                UpdateSoldierList();
            }
        }

        private void UpdateSoldierList()
        {
            // Keeps only soldiers whose model has Producibility set.
            var soldierList = mBarracksService.GetSoldierList().Stream().Filter(
                    i => i.Model.Producibility
                ).ToList();

            mViewData.ProductList.RefreshDataList(soldierList, UpdateSoldierViewData);
        }

        private void UpdateSoldierViewData(ProductionItemViewData data, Soldier soldier)
        {
            var attachObj = new Dictionary<string, object>();
            attachObj["building"] = CurrBuilding;
            // Passes the building along with the soldier. The resulting action result is stored in
            // the row and reused by ProduceSoldier.
            var result = mItemService.TryToDoAction(LocalAction.SOLDIER_PRODUCE_NORMAL, soldier, attachObj);

            var standTime = mProducer.GetFinalCapacity(CapacityType.SOLDIER_PRD_TIME, (int)soldier.BasicProduceTime);
            long curTime = standTime;
            // Rounds the produce time up to the next multiple of 1000, so 61500 becomes 62000 and
            // 60000 stays 60000.
            if (standTime % 1000 > 0)
                curTime = standTime + 1000 - (standTime % 1000);
            long timeSpan = curTime;

            data.Update(soldier, result, soldier.Number, CurrBuilding.Name, 
                timeSpan.FormatTimeSpan(true, "d", "h", "m", "s").FormatColor(Color.white));
            data.Name.Value = soldier.Name.FormatColor(Qualitys.GetColor(soldier.Model.Quality));
        }

        public void ProduceSoldier(ProductionItemViewData producerItem)
        {
            var actionResult = producerItem.ActionResult.Value;

            // Passes the producer's ItemID, the row's soldier ItemID and the cached action result
            // to the produce dialog.
            ViewFacade.OpenBarracksProduce(mProducer.ItemID, (int)producerItem.ItemID, actionResult, false);
        }

        public void CancelProduce(ProducerTaskViewData taskVD)
        {
            // Deferred so the task is cancelled only if the user confirms the prompt.
            Action confirmAction = () =>
            {
                mProductionService.Cancel(mProducer.ItemID, taskVD.TaskID);
            };

            ViewFacade.OpenNormalConfirmBox((string)Local.Ins["BARRACKS_CANCEL_PRODUCE_TIP"],
                confirmAction, null, true, ConfirmBoxNotPromptType.EMPTY);
        }

        public void SpeedUpProduce(ProducerTaskViewData taskVD)
        {
            var task = taskVD.Task.Value;
            var timeTrigger = task.TimeTrigger;
            var spedUpInfo = new SpeedUpInfo();
            spedUpInfo.ItemID = task.FirstProduct.ItemID;
            var soldier = mBarracksService.GetSoldier(spedUpInfo.ItemID);
            spedUpInfo.Name = soldier.Name;
            spedUpInfo.TimeTrigger = task.TimeTrigger;
            // The shop goods item IDs offered in the speed-up view come from a localization entry.
            spedUpInfo.ShopGoodsItemIDs = (string)Local.Ins["COMMON_SPEEDUPVIEW_SOLIDER_ITEMIDS"];
            var restTime = spedUpInfo.TimeTrigger.TotalRemain;
            // The cost formula is Lua source fetched by a localization key and evaluated on the
            // remaining time. Convert.ToInt32 rounds the result to the nearest integer, with
            // halves going to the even value, so 12.5 becomes 12.
            spedUpInfo.GoldCost = Convert.ToInt32(LuaService.Ins.DoFuncString<double>(
                "COMMON_SPEEDUP_GOLD_COST_LUA".GetLan(), restTime));

            // Gold path: speeds up this producer with SOLDIER_PRODUCE_SPEED_UP_SYCEE.
            spedUpInfo.GoldSpeedUpAction = (callback) =>
            {
                mProductionService.SpeedUp(mProducer.ItemID,
                    ProduceSpeedType.SOLDIER_PRODUCE_SPEED_UP_SYCEE, callback);
            };

            spedUpInfo.SpeedUpAction = (dto, needBuy, callback) =>
            {
                // Goods path: switches to the auto-buy speed type when the view reports that goods
                // must be bought.
                var speedType = ProduceSpeedType.SOLDIER_PRODUCE_SPEED_BY_GOODS;
                if (needBuy)
                {
                    speedType = ProduceSpeedType.SOLDIER_PRODUCE_SPEED_BY_GOODS_AUTO_BUY;
                }

                mProductionService.SpeedUpByGoods(mProducer.ItemID, dto, speedType, callback);
            };

            ViewFacade.OpenSpeedUp(spedUpInfo);
        }
    }
}
