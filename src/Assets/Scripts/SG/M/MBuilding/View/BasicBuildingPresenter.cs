/*
 * Base presenter for building upgrade and build views. Subclasses supply the current building and
 * the view data, and this class keeps that data current and carries out user actions. On
 * activation it subscribes to building, building-queue timer and resource events, then fills the
 * view; deactivation removes the same handlers before the subclass hook runs. UpdateBuilding is
 * the single refresh path. Upgrade, build, destroy and speed-up requests go through
 * BuildingService, often after a confirm box or an ItemService demand check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Common;
using static Assets.Src.Core.Common.Properties;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;

namespace Assets.Src.SG.M.MBuilding.View {
	
	/*firned*/ abstract class BasicBuildingPresenter : Presenter {
		protected abstract Building CurrBuilding {
			get;
		}
		
		// load DpData
		protected abstract BuildingUpgradeViewData ViewData {
			get;
		}

		/**************************************************
		 * LifeCircle
		 **************************************************/ 
		/* native override */
		public sealed override void OnViewActivated() {
			// Each AddHandler here has a matching RemoveHandler in OnViewDeactivate; adding one
			// without the other keeps delivering events to the presenter after its view closes.
			mBuildingEG.onStateChanged.AddHandler<Building, BuildingState>(OnBuildingStateChangedHandler);
			mBuildingEG.onLevelUp.AddHandler<Building, int>(OnBuildingLevelUpHandler);
			// Filtered to BUILDING_QUEUE triggers so that GetData<BuildQueue> in the timer
			// handlers only sees building queue data.
			mTTEG.onCompleted.AddHandler<TimeTrigger>(OnTimeCompetedHandler).Filter(tt => tt.Type == TimeTriggerType.BUILDING_QUEUE);
			mTTEG.onStep.AddHandler<TimeTrigger>(OnTimeStepHandler).Filter(tt => tt.Type == TimeTriggerType.BUILDING_QUEUE);
			mBuildingEG.onSpeedUpSucceed.AddHandler(OnSpeedUpSucceedHandler);
			mREG.onResourcesChanged.AddHandler(OnResourcesChangedHandler);

			// The subclass hook runs before the first UpdateBuilding, so anything it prepares is
			// available when the view is filled.
			OnSubViewActivated();
			UpdateBuilding();
		}
		
		/* native override */
		protected virtual void OnSubViewActivated() {}

		
		/* native override */
		public sealed override void OnViewDeactivate() {
			mBuildingEG.onStateChanged.RemoveHandler<Building, BuildingState>(OnBuildingStateChangedHandler);
			mBuildingEG.onLevelUp.RemoveHandler<Building, int>(OnBuildingLevelUpHandler);
			mTTEG.onCompleted.RemoveHandler<TimeTrigger>(OnTimeCompetedHandler);
			mTTEG.onStep.RemoveHandler<TimeTrigger>(OnTimeStepHandler);
			mBuildingEG.onSpeedUpSucceed.RemoveHandler(OnSpeedUpSucceedHandler);
			mREG.onResourcesChanged.RemoveHandler(OnResourcesChangedHandler);
			OnSubViewDeactivate();
		}
		
		/* native override */
		protected virtual void OnSubViewDeactivate() {}


		/**************************************************
		 * LifeCircle Handler
		 **************************************************/ 
		private void OnResourcesChangedHandler() {
			UpdateBuilding();	
		}
		
		private void OnSpeedUpSucceedHandler() {
			UpdateBuilding();
			ViewData.SingleUpgrade.ShowFreeText.Value = false;
		}
		
		private void OnBuildingStateChangedHandler(Building building, BuildingState oldState) {
			// Closes only on a real state transition of this building; a change coming from NONE
			// keeps the view open.
			if(building.ItemID == CurrBuilding.ItemID && oldState != building.State && oldState != BuildingState.NONE) {
				CloseView();
			}
		}

		/// <summary>
		/// Every level-up refreshes the view, but only the current building's own level-up closes
		/// it, and only while auto-upgrade is off.
		/// </summary>
		private void OnBuildingLevelUpHandler(Building building, int oldLevel) {
			UpdateBuilding();
			ViewData.SingleUpgrade.ShowFreeText.Value = false;
			if(building.ItemID == CurrBuilding.ItemID && !mBuildingService.AutoUpgrade) {
				AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_RAISE_215);
				CloseView();
			}
		}
		
		private void OnTimeCompetedHandler(TimeTrigger tt) {
			if(tt.GetData<BuildQueue>().BuildingID == CurrBuilding.ItemID) {
				UpdateBuilding();
				ViewData.SingleUpgrade.ShowFreeText.Value = false;
			}

		}
		
		private void OnTimeStepHandler(TimeTrigger tt) {
			if(tt.GetData<BuildQueue>().BuildingID == CurrBuilding.ItemID) {
				var vd = ViewData.SingleUpgrade;
				// The progress bar gets the trigger's schedule and its remaining time as d/h/m/s
				// text; the free label shows whenever VipService.CanFree accepts that remaining
				// time.
				vd.PBarViewData.Update(tt.CurrSchedule, tt.CurrRemain.FormatTimeSpan(false, "d", "h", "m", "s"));
				vd.ShowFreeText.Value = mVS.CanFree(tt.CurrRemain);
			}
		}

		/**************************************************
		 * Tools
		 **************************************************/ 
		protected void UpdateBuilding() {
			// The imperial city is passed into the demand check so upgrade conditions can refer to
			// it.
			var imperialCity = mBuildingService.GetBuilding((int) Local.Ins["BUILDING_IMPERIAL_CITY_ITMEID"]);
			// An unbuilt slot is checked against the build action, a built one against the upgrade
			// action.
			var upgradeAction = CurrBuilding.Builded ? LocalAction.BUILDING_UPGRADE_NORMAL : LocalAction.BUILDING_BUILD_NORMAL;
			var paramMap = new Dictionary<string, object>() { {"building", CurrBuilding}, {"imperialCity", imperialCity}} ;
			var actionResult = mItemService.TryToDoAction(upgradeAction, CurrBuilding.TypeModel, paramMap);
			
			if((bool) ViewData.IsMoreUpgrade) {
				// Type models are indexed by BuildingType, and each allowed type needs a model or
				// the lookup throws. The two lists are filled in step: per type, its model and the
				// count of already built buildings of that type.
				var typeModelDic = mItemService.GetItemModels<BuildingTypeModel>(SGItemType.BUILDING_TYPE).Stream().ToDic(i => i.Type, i => i);
				IList<BuildingTypeModel> list = new List<BuildingTypeModel>();
				IList<int> allowBuildedCount = new List<int>();
				foreach (var type in CurrBuilding.Model.AllowedBuildingTypes) {
					list.Add(typeModelDic[type]);
					allowBuildedCount.Add(mBuildingService.GetBuildedBuildings(type).Count);
				}

				ViewData.Title.Value = (string) Local.Ins["BUILDING_BUILDINGUPGRADEVIEW_BUILD"];
				ViewData.MoreUpgrade.UpdateBuildItemList(list, allowBuildedCount, CurrBuilding);
			}
			else {
				// Single-type layout: titled with the building's name, and the panel gets the
				// demand check result and whether this building is already upgrading.
				ViewData.Title.Value = CurrBuilding.Name;
				ViewData.SingleUpgrade.UpdateUpgradeData(CurrBuilding, imperialCity, actionResult, mBuildingService.HasUpgradeBuilding(CurrBuilding.ID));
			}
		}
		
		
		public IEnumerator<Yieldable> Upgrade() {
			// Guards against a second call while a request is pending; that call returns at once.
			if(mUpgrading) {
				yield break;
			}
			mUpgrading = true;

			var vd = ViewData.SingleUpgrade;
			var building = vd.Building.Value;
			// Built: with a free queue slot the upgrade demands are checked again, and if they are
			// unmet the upgrade view is reopened instead of sending a request; with no free slot,
			// a queue position purchase starts. Not built: the current type is built instead.
			if(building.Builded) {
				if(mBuildingService.HasEmptyQueue()) {
					var mTargetBuilding = mBuildingService.GetBuilding((int) Local.Ins["BUILDING_IMPERIAL_CITY_ITMEID"]);
					var paramMap = new Dictionary<string, object>() { {"imperialCity", mTargetBuilding}, {"building", building} };
					var mActionResult = mItemService.TryToDoAction(LocalAction.BUILDING_UPGRADE_NORMAL, building.TypeModel, paramMap); //皇城 尝试升级顺带检测下升级条件
					if(!mActionResult.Satisfied) {
						ViewFacade.OpenBuildingUgrade(building, false);
					} else {
						yield return mBuildingService.Upgrade(CurrBuilding.ItemID, BuildingUpgradeType.NORMAL);
					}
				} else {
					mBuildingService.BuyBuildingPos();
				}
			} else {
				yield return SingleBuild(CurrBuilding.TypeModel.ItemID);
			}
			mUpgrading = false;
		}

		public void SyceeUpgrade() {
			// The upgrade request is sent only from the confirm box's OK; the displayed cost comes
			// from the type model's script for this building.
			Action onOk = () => {
				mBuildingService.Upgrade(CurrBuilding.ItemID, BuildingUpgradeType.SYCEE);
			};
			var costValue = CurrBuilding.TypeModel.CountSyceeUpgradeCost(CurrBuilding);
			var contentLabel = CommonExtensions.GetLan("BUILDING_UPGRADE_SYCEE_DESC").Formatx(costValue);
			ViewFacade.OpenNormalConfirmBox(contentLabel, onOk, null, true, ConfirmBoxNotPromptType.EMPTY);
		}

		private Yieldable SingleBuild(int typeItemID) {
			// Returns null when no queue slot is free, after starting the queue position purchase.
			if(mBuildingService.HasEmptyQueue()) {
				return mBuildingService.Build(CurrBuilding.ItemID, typeItemID);
			} else {
				mBuildingService.BuyBuildingPos();
			}
			return null;
		}
		
		public void MoreBuild(BuildingBuildItemViewData vd) {
			SingleBuild(vd.TypeModel.Value.ItemID);
		}
		
		public void Destroy(BuildingSingleUpgradeVD vd) {
			Action onOk = () => {
				mBuildingService.Destroy((int) vd.ItemID);
			};
			Property summerContentLabel = Local.Ins["BUILDING_DESTORY_DESC"];
			ViewFacade.OpenNormalConfirmBox((string) summerContentLabel, onOk, null, true, ConfirmBoxNotPromptType.EMPTY);
		}

		public void OpenBuildingInfo(BuildingBuildItemViewData vd) {
			ViewFacade.OpenBuildingInfo((Building) vd.Building, (BuildingTypeModel) vd.TypeModel);
		}
		
		public void OpenUpgradeSpeedUp(Building building) {
			var queue = mBuildingService.GetBuildingBuildQueue(building.ID);
			// When a free finish is allowed the queue is sped up directly with the VIP type;
			// otherwise the speed-up view opens with goods and gold options.
			if(mVS.CanFree(queue.TimeTrigger)) {
				mBuildingService.SpeedUp(queue.ID, BuildingSpeedType.VIP, null);
			} else {
				var spUpInfo = new SpeedUpInfo();
				spUpInfo.ItemID = building.TypeModel.ItemID;
				spUpInfo.Name = building.Name;
				spUpInfo.Level = building.Level;
				spUpInfo.TimeTrigger = queue.TimeTrigger;
				spUpInfo.ShopGoodsItemIDs = (string) Local.Ins ["COMMON_SPEEDUPVIEW_BUILDING_ITEMIDS"];
				var trigger = spUpInfo.TimeTrigger;
				var remainTimes = trigger.TotalRemain;
				var paraMap = new Dictionary<string, object>() {
					{ "remainTimes", queue.TimeTrigger.CurrRemain }
				};
				// The gold price is the expected value of the COST_DEMAND_GE demand from a trial
				// action on the queue, given its current remaining time.
				var tryResult = mItemService.TryToDoAction(LocalAction.BUILDING_BUILD_QUEUE_SPEED_UP_GOLD, queue, paraMap);
				spUpInfo.GoldCost = tryResult.GetDemandResult(SGDemandType.COST_DEMAND_GE).ExpectValue;
				
				spUpInfo.SpeedUpAction = (dto, needBuy, callback) => {
					var speedType = BuildingSpeedType.GOODS;
					if(needBuy) {
						speedType = BuildingSpeedType.GOODS_AUTO_BUY;
					}
					mBuildingService.SpeedUpByGoods (queue.ID, dto, speedType, callback);
				};

				spUpInfo.GoldSpeedUpAction = callback => mBuildingService.SpeedUp (queue.ID, BuildingSpeedType.SYCEE, callback);
				ViewFacade.OpenSpeedUp (spUpInfo);
			}
		}
		
		public void OpenImperialCity() {
			mBuildingService.Entry((int) Local.Ins ["BUILDING_IMPERIAL_CITY_ITMEID"], null, null);
		}

		public void OpenCommonMoreGoodsUsed(ResourcesModel model) {
			// Each alias listed by the resource model is matched against the normal shop's
			// resources tab, keeping the first match in alias order and skipping aliases with no
			// match.
			var allShopGoodsList = mShopService.GetShopGoodsListByTabType(ShopType.NORMAL, ShopTabType.RESOURCES);
			var aliasList = model.BuyUseShopGoods;
			IList<ShopGoods> shopGoodsList = new List<ShopGoods>();
			foreach(var alias in aliasList) {
				var tmpAlias = alias;
				var tmpSG = allShopGoodsList.Stream().Filter(i => i.Alias == tmpAlias).ToList();
				if(tmpSG.Count > 0) {
					shopGoodsList.Add(tmpSG[0]);
				}
			}
			ViewFacade.OpenCommonMoreGoodsUsed(shopGoodsList);
		}

		public void OpenCommonTips(int itemID) {
			var model = mItemService.GetItemModel<ItemModel>(itemID);
			// Only resource items open a tip; other item types do nothing.
			if(model.ItemType == SGItemType.RESOURCES) {
				ViewFacade.OpenCommonTips(itemID, 0);
			}
		}

		[Inject(false)]
		private BuildingService mBuildingService;
		
		[Inject(false)]
		private ItemService mItemService;

		[Inject(false)]
		private BuildingEventGroup mBuildingEG;
		
		[Inject(false)]
		private TimeTriggerEventGroup mTTEG;
		
		[Inject(false)]
		private CommonEventGroup mCEG;
		
		[Inject(false)]
		private TimeTriggerService mTimeTriggerService;

		[Inject(false)]
		private ShopService mShopService;
		
		[Inject(false)]
		private ResourcesEventGroup mREG;
		
		[Inject(false)]
		private VipService mVS;
		
		private bool mUpgrading;
	}
}
