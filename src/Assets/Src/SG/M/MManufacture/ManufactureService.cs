/*
 * Keeps the catalogue of goods that manufacturer buildings can produce and opens the manufacture
 * view when the player enters such a building. The catalogue is built once, in an assistant job,
 * after the system's boot-finish event, from every goods model marked producible. When a
 * producer's count changes, the service writes the new local number into the packages service and
 * swaps the catalogue entry for the package's instance. Reading the catalogue before boot finish
 * has built it would hit a null map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using FF.Event;
using FF.Worker;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MCommon.Produce.View;

namespace Assets.Src.SG.M.MManufacture
{
	internal class ManufactureService : Service
	{
		#region injection
		[Inject(false)]
		private ItemService mItemService = null;
		
		[Inject(false)]
		private PackagesService mPackagesService = null;
		
		[Inject(false)]
		private BuildingEventGroup mBEG = null;
		
		[Inject(false)]
		private SGViewFacade mViewFacade = null;

		[Inject(false)]
		private ProduceRemoteService mPRS = null;
		
		[Inject(false)]
		private ProductionEventGroup mPEG = null;

		[Inject(false)]
		private SystemEventGroup mSEG = null;
		#endregion

		/// <summary>
		/// Keyed by goods item ID; holds the template Goods until the packages service reports an
		/// instance for that item.
		/// </summary>
		private Dictionary<int, Goods> mProducibleGoodsMap;

		/// <summary>
		/// The producer of the manufacturer building entered most recently; the number-changed
		/// filter reads this field on every event.
		/// </summary>
		private int mProducerItemID;

		public ManufactureService () : base()
		{

		}
		
		/// <summary>
		/// Prefers the packages service's instance for each item, so goods already held show their
		/// owned state, and falls back to the catalogue template otherwise.
		/// </summary>
		public IList<Goods> GetProducibleGoodsList ()
		{
			List<Goods> goodsList = new List<Goods> ();
			mProducibleGoodsMap.Values.Stream()
                .ForEach (i => {
					if (mPackagesService.HasGoods (i.ItemID)) {
						goodsList.Add (mPackagesService.GetGoods (i.ItemID));	
					} else {
						goodsList.Add (i);
					}
			    });
			return goodsList;
		}
		
		public bool HasProducibleGoods (int itemID)
		{
			return mProducibleGoodsMap.ContainsKey (itemID);
		}

		/// <summary>
		/// Throws for an item ID that is not in the map, so callers check HasProducibleGoods first.
		/// </summary>
		public Goods GetProducibleGoods (int itemID)
		{
			return mProducibleGoodsMap [itemID];
		}
		
		IEnumerator<Yieldable> Service.Start()
		{
			// The filter lambda reads mProducerItemID when each event fires, so it follows
			// whichever manufacturer was entered last.
			mBEG.onEntry.AddHandler (OnEntryBuildingHandler);
			((EventFilter<Producer>)mPEG.onNumberChanged.AddHandler (OnNumberChangedHadler))
				.Filter (producer=>producer.ItemID == mProducerItemID);

			mSEG.onBootFinish.AddHandler (() => {
				OnBootFinishHandler ().RunAsJob();
			}, 0, true);
			yield break;
		}
		
		void Service.Stop ()
		{
			mBEG.onEntry.RemoveHandler(OnEntryBuildingHandler);
			mPEG.onNumberChanged.RemoveHandler (OnNumberChangedHadler);
		}

		private IEnumerator<Yieldable> OnBootFinishHandler()
		{
			// The catalogue is rebuilt inside a transfer to the assistant job, and the matching
			// TransferEnd closes it.
			yield return Jobs.Transfer ("ASSISTANT");
			
			mProducibleGoodsMap = new Dictionary<int, Goods>();
			var goodsModelList = mItemService.GetItemModels<GoodsModel>(SGItemType.GOODS);
			foreach (var model in goodsModelList)
			{
				if(model.Producible)
				{
					// Indexed assignment, so a repeated ItemID keeps only the last model's Goods.
					mProducibleGoodsMap[model.ItemID] = new Goods(model);
				}
			}
			yield return Jobs.TransferEnd ();
		}

		private void OnNumberChangedHadler(Producer producer, ProduceTask task, int number, int localNumber)
		{
			var itemid = task.FirstProduct.ItemID;
			// The packages entry is updated first, so the GetGoods call that follows returns the
			// refreshed instance.
			mPackagesService.UpdateGoods (itemid, localNumber);
			mProducibleGoodsMap [itemid] = mPackagesService.GetGoods (itemid);
		}

		void OnEntryBuildingHandler (Building building)
		{
			if (building.TypeModel.Type == BuildingType.MANUFACTURER)
			{
				mProducerItemID =building.Model.ProducerID;
				mViewFacade.OpenManufature (building);
			}
		}
	}
}
