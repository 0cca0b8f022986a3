/*
 * Runs the main manufacture view for one building, with a building tab handled by the base
 * presenter, a list of goods it can produce, and a queue of production tasks. While the sub-view
 * is active, it listens only to task and step events from this building's producer, plus
 * goods-count changes, and it drops those handlers when the view deactivates. Producing, speeding
 * up and cancelling each go through a popup or confirm box that calls into the production service.
 * The building passed as the first view argument fixes both the building and the producer for the
 * whole session.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.Core.Common;
using FF.Event;
using FF.Event.Observable;
using FF.Worker;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.M.MManufacture;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MManufacture.View
{
	internal class ManufacturePresenter : BasicBuildingPresenter
	{
		#region injection
       [Inject(false)]
       private ManufactureViewData mViewData = null;
       
       [Inject(false)]
       private ManufactureService mManufactureService = null;
       
       [Inject(false)]
       private ItemService mItemService = null;
       
       [Inject (false)]
       private ProductionService mProductionService = null;
       
       [Inject(false)]
       private ProductionEventGroup mPEG = null;
       
       [Inject(false)]
       private PackagesEventGroup mPackEG = null;
       
       [Inject(false)]
       private PackagesService mPackagesService = null;
       #endregion

       private int mBuildingItemID;
       private int mProducerItemID;
       
		private Building mCurrBuilding;
		
		protected override Building CurrBuilding 
		{
			get { return mCurrBuilding; }
		}
		
		protected override BuildingUpgradeViewData ViewData 
		{
			get { return mViewData.BuildingUpgradeInfo; }
		}
		
		public override void OnViewLoad (object[] args)
		{
			// The view expects the Building as its first argument; its producer ID ties every
			// later event filter and service call to this building.
			mCurrBuilding = (Building)args [0];
			mBuildingItemID = mCurrBuilding.ItemID;
			mProducerItemID = mCurrBuilding.Model.ProducerID;
		}
		
		protected override void OnSubViewActivated ()
		{
           // Fills the task list with tasks that already exist before handlers are added, so only
           // later changes arrive as events.
           if (mProductionService.HasProducer(mProducerItemID))
           {
               var producer = mProductionService.GetProducer(mProducerItemID);
               UpdateProducerTask(producer.GetAllTasks());
           }
           
           ((EventFilter<Producer>)mPEG.onTaskAdded.AddHandler(OnTaskAddedHandler))
               .Filter(producer => producer.ItemID == mProducerItemID);
           
           ((EventFilter<Producer>)mPEG.onTaskRemoved.AddHandler(OnTaskRemovedHandler))
               .Filter(producer => producer.ItemID == mProducerItemID);
           
           mPEG.onProduceStep.AddHandler(OnProduceStepHandler)
               .Filter(producer => producer.ItemID == mProducerItemID);
           
           mPackEG.onGoodsNumChanged.AddHandler(OnGoodsChangedHandler);
		}
		
		protected override void OnSubViewDeactivate ()
		{
           mPEG.onTaskAdded.RemoveHandler(OnTaskAddedHandler);
           mPEG.onTaskRemoved.RemoveHandler(OnTaskRemovedHandler);
           mPEG.onProduceStep.RemoveHandler(OnProduceStepHandler);
           mPackEG.onGoodsNumChanged.RemoveHandler(OnGoodsChangedHandler);
		}
		
		/// <summary>
		/// Goods that are not in the product list are ignored.
		/// </summary>
		private void OnGoodsChangedHandler(Goods goods)
		{
			RefreshGoods(goods);
		}
		
		private void UpdateProducerTask(IList<ProduceTask> list)
		{
			mViewData.ProducerTask.UpdateTaskList (list,
                (data, task) => {
                    SetTaskInfo(data, task);
            });
		}
		
		private void OnTaskAddedHandler(Producer producer, ProduceTask task)
		{
			mViewData.ProducerTask.AddTask(task, (data, _task) =>
			{
				SetTaskInfo(data, _task);				
			});
			
			// A new task switches to tab 2; SelectTab refreshes data only for tabs 0 and 1.
			SelectTab(2);
		}
		
		private void OnTaskRemovedHandler(Producer producer, ProduceTask task)
		{
			mViewData.ProducerTask.RemoveTask(task.ID);
		}
       
       private void SetTaskInfo(ProducerTaskViewData vd, ProduceTask task)
       {
           var goodsModel = mItemService.GetItemModel<GoodsModel>(task.FirstProduct.ItemID);
           
           vd.IconViewData.Data = goodsModel;
           vd.IconViewData.HasLeftDesc.Value = false;
           vd.IconViewData.HasRightDesc.Value = false;
           vd.IconViewData.SetItemID(goodsModel.ItemID);
           vd.IconViewData.SetBgNameByQuality(goodsModel.Quality);
           vd.UpdateTask(task);
           // The suffix is TotalNumber minus Number, for example a total of 5 with 2 done shows
           // "*3".
           vd.Name.Value = goodsModel.Name.FormatColor(Qualitys.GetColor(goodsModel.Quality)) + "*" + (task.TotalNumber - task.Number);
       }
       
       private void RefreshGoods(Goods goods)
       {
           var list = mViewData.ProductList.DataList;
           // A result of -1 means the goods are not listed, so nothing is refreshed.
           var index = list.SearchIndex(i => (int)i.ItemID == goods.ItemID);
           if (index != -1)
           {
               UpdateGoodsData(list[index], goods);
           }
       }
		
		private void OnProduceStepHandler(Producer producer)
		{
			// Each step looks up every displayed task again by its ID and redraws it, so progress
			// and counts follow the producer.
			var list = mViewData.ProducerTask.ProducerTaskList.DataList;
            foreach (var data in list)
            {
                long taskID = (long)data.TaskID;
                var task = producer.GetTask(taskID);
                SetTaskInfo (data, task);
            }
		}

       public void SelectTab(int index)
       {
           mViewData.SelectTab(index);
           // Tab 0 reloads the building info and tab 1 rebuilds the producible list; any other
           // index only switches the visible tab.
           if (index == 0)
           {
               UpdateBuilding();
           }
           else if (index == 1)
           {
               UpdateProducibleGoodsList();
           }
       }
		
		private void UpdateProducibleGoodsList()
		{
			var list = mManufactureService.GetProducibleGoodsList();
			mViewData.ProductList.RefreshDataList(list, UpdateGoodsData);
		}
		
		private void UpdateGoodsData(ProductionItemViewData vd, Goods goods)
		{
			var paramTable = new Dictionary<string, object>();
			paramTable["building"] = CurrBuilding;
           // Checks the normal produce action for this building; the ActionResult is kept on the
           // row and later passed on by ProduceGoods.
           var result = mItemService.TryToDoAction(LocalAction.GOODS_PRODUCE_NORMAL, goods, paramTable);
           
			vd.IconViewData.Data = goods;
			vd.IconViewData.HasLeftDesc.Value = false;
			vd.IconViewData.HasRightDesc.Value = false;
			vd.IconViewData.SetItemID(goods.ItemID);
           vd.IconViewData.SetBgNameByQuality(goods.Quality);
           vd.Update(goods.Model, result, goods.Number, CurrBuilding.Name, string.Empty);
			vd.Name.Value = (goods.Name + "[" + goods.ExtraDesc + "]").FormatColor(Qualitys.GetColor(goods.Quality));
		}
		
		public void ProduceGoods(ProductionItemViewData vd)
		{
			// Filters the row's result by COST_DEMAND_GE before it is handed on. The three values
			// passed match the order in which ManufactureProducePresenter.OnViewLoad casts its
			// arguments: producer ID, item ID, then the result.
			vd.ActionResult.Value.FilterIn(SGDemandType.COST_DEMAND_GE);
			ViewFacade.OpenManufatureProduce(mProducerItemID, (int)vd.ItemID, vd.ActionResult.Value);
		}
		
		public void SpeedUpProduce(ProducerTaskViewData vd)
		{
			var goodsItemId = mProductionService.GetProducer(mProducerItemID).GetTask((long)vd.TaskID).FirstProduct.ItemID;
			Action onSure = () => {
				mProductionService.SpeedUp(mProducerItemID, ProduceSpeedType.GOODS_PRODUCE_SPEED_UP_SYCEE);
				};
			// If the producer or task is missing, the cost stays 0 and the text stays empty, but
			// the confirm box still opens.
			var goldCost = (long)0;
			var desc = string.Empty;
			if (mProductionService.HasProducer(mProducerItemID) && (mProductionService.GetProducer(mProducerItemID).HasTask((long)vd.TaskID)))
			{
				var task = mProductionService.GetProducer(mProducerItemID).GetTask((long)vd.TaskID);
				var demand = task.TotalNumber - task.Number - 1;//还有demand个未生产完成
				var remainTime = task.CurrRemain;//剩余时间
				// The time counts the current item plus the items still queued. For example, a
				// total of 5 with 2 done gives a demand of 2; with 30 seconds left and a
				// ProduceTime of 60, the time is 30 + 60*2 = 150.
				remainTime += mItemService.GetItemModel<GoodsModel>(goodsItemId).ProduceTime * demand;
				// A Lua expression, looked up by a localisation key, turns the remaining time into
				// the gold cost shown in the tip.
				goldCost = Convert.ToInt32(LuaService.Ins.DoFuncString<double>(CommonExtensions.GetLan("COMMON_SPEEDUP_GOLD_COST_LUA"), remainTime));
				desc = string.Format((string)Local.Ins["MANUFACTURE_SPEEDUP_PRODUCE_TIP"], goldCost);
			}
			
			ViewFacade.OpenNormalConfirmBox(desc, onSure, null, true, ConfirmBoxNotPromptType.EMPTY);
		}
       
       public void CancelProduce(ProducerTaskViewData vd)
       {
           Action onSure = () =>
           {
               mProductionService.Cancel(mProducerItemID, (long)vd.TaskID);
           };
           
           ViewFacade.OpenNormalConfirmBox((string)Local.Ins["MANUFACTURE_CANCEL_PRODUCE_TIP"], onSure, null, true, ConfirmBoxNotPromptType.EMPTY);
       }
       
       public void OpenCommonTipsView(ItemGridViewData vd)
       {
           var num = (long)0;
			ObsVal<int> itemID = vd.ItemID;
			// Goods the player does not own show a count of 0.
			if (mPackagesService.HasGoods((int)itemID))
			{
				num = mPackagesService.GetGoodsNum ((int)itemID);	
			}
			ViewFacade.OpenCommonTips ((int)itemID, num);
       }
	}
}
