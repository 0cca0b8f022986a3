/*
 * Keeps one Resource per configured resource kind and keeps it current. At start the service
 * registers as the item provider for resources, builds lookup maps from the item models, applies
 * the game snapshot and then subscribes to change pushes. Purchases run either at once or after a
 * confirmation dialog. Five resource kinds have their latest counts written to the player's
 * preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using FF.IOC.Injection;
namespace Assets.Src.SG.M.MResources {
	using M.MProduction;
	using M.MProduction.Domain;
	using Core.Framework.Domain;
	using Server.Enum;
	using SG.System;
	using SG.System.Domain;
	using static SG.System.ServerService;
	using FF.Worker;
	

	internal class ResourcesService : PushReceiverService, ItemProvider {

		[Inject]
		private ItemService mItemService;

		[Inject]
		private GameDTOHolder gameDTOHolder;

		[Inject]
		private ResourcesRemoteService mResRS;

		[Inject]
		private SGViewFacade ViewFacade;

		[Inject]
		private ProductionService mPS;

		/// <summary>
		/// Keyed by model.Type; if two models share a type, the later one overwrites the earlier.
		/// </summary>
		private Dictionary<ResourcesType, Resource> mResourcesTypeMap;

		private Dictionary<int, Resource> mResourcesItemIDMap;

		public ResourcesService() {}
		protected override IEnumerator<Yieldable> DoStart() {
			//资源管理器注册
			mItemService.RegisterItemProvider(this, SGItemType.RESOURCES);
			//资源映射
			mResourcesTypeMap = new Dictionary<ResourcesType, Resource>();
			mResourcesItemIDMap = new Dictionary<int, Resource>();
			var list = mItemService.GetItemModels<ResourcesModel>(SGItemType.RESOURCES);

			foreach (var model in list) {
				var res = new Resource(model);
				mResourcesTypeMap[model.Type] = res;
				mResourcesItemIDMap[model.ItemID] = res;
            }

            // The maps must be filled before this snapshot is applied, because UpdateResources
            // looks up each entry through GetResource.
            var dto = gameDTOHolder.GameDTO.resourcesList;
			UpdateResources(dto);
			AddOnPush<ResourcesAlterDTO>(OnPushResourcesAlterDTO);
			yield break;
        }

		public ProduceTask GetResourceTask(ResourcesType type) {
			var res = GetResource(type);
			var pd = mPS.GetProducer(res.Model.ProducerID);
			return pd.GetTaskInProduction();
		}

		public bool HasResourceNum(ResourcesType type) {
			return GetResource(type).HasNum();
		}

		/// <summary>
		/// Throws ArgumentException for a type with no configured model instead of returning null.
		/// </summary>
		public Resource GetResource(ResourcesType type) {
			if (mResourcesTypeMap.ContainsKey(type))
				return mResourcesTypeMap[type];
			throw new ArgumentException("指定资源不存在:" + type.GetName());
		}

		public Resource GetResource(int itemID) {
			if (mResourcesItemIDMap.ContainsKey(itemID))
				return mResourcesItemIDMap[itemID];
			throw new ArgumentException("指定资源不存在:" + itemID);
		}

		public long GetResourceNum(ResourcesType type) {
			return GetResource(type).Number;
		}

		/// <summary>
		/// Resolves the item model first and then goes through the type map, not through
		/// mResourcesItemIDMap.
		/// </summary>
		public long GetResourceNum(int itemID) {
			var model = mItemService.GetItemModel<ResourcesModel>(itemID);
			return GetResourceNum(model.Type);
		}

		public void BuyResource(ResourcesType type, int times = 1, bool directBuy = false) {
			if (directBuy) {
				JobCenter.Ins.RunJob(DoBuyResource(type, times));
			} else {
				Resource res = GetResource(type);
				string fxname = res.Model.BuyCostNumFx;
				// The RunFxGetInt result at the current BuyTimes is multiplied by times: if it
				// returns 20 and times is 3, the cost is 60.
				int cost = fxname.RunFxGetInt(new Dictionary<string, object>{
	                    {"buyTimes", res.BuyTimes}
	            }) * times;

				Action onConfirm = () => {
					JobCenter.Ins.RunJob(DoBuyResource(type, times));
				};

				// Energy and expedition-times purchases get a text confirm box showing the cost,
				// the cost resource, the amount bought and the buy counts; other types use the
				// resource-cost popup. In both cases the request is sent only from onConfirm.
				if (type.IsIn(ResourcesType.ENERGY, ResourcesType.EQUIP_EXPEDITION_TIMES)) {
					var costRes = GetResource(res.Model.BuyCostResType);
					string text = "COMMON_RESOURCE_BUY_COST_TIP".GetLan().Formatx(
							cost,
							costRes.Name,
							res.Model.BuyNum,
							res.Name,
							res.BuyTimes,
							res.BuyMaxTimes
						);
					ViewFacade.OpenNormalConfirmBox(text, onConfirm);
	            } else {
					ViewFacade.OpenResCostPopUp(res.Model.BuyCostResType, cost, onConfirm);
				}
			}
		}

		/// <summary>
		/// Yields the remote call so the job resumes when it completes; the body is read only on
		/// success.
		/// </summary>
		private IEnumerator<Yieldable> DoBuyResource(ResourcesType type, int times) {
			var result = mResRS.BuyResource(type.GetName(), times);
			yield return result;

			if (result.Succeed) {
				var body = result.Response.GetBody<ResourcesBuyListDTO>();
            }
        }

		Item ItemProvider.GetSingleItem(int itemID) {
			// Uses the indexer directly, so an unknown ID throws KeyNotFoundException rather than
			// the ArgumentException that GetResource throws.
			return mResourcesItemIDMap[itemID];
        }

		private void OnPushResourcesAlterDTO(ResourcesAlterDTO dto) {
			var type = (ResourcesType)dto.resType;
			GetResource(type).Inner.UpdateResourcesAlter(dto);
			CheckSaveResource(type, dto.current);
		}

		/// <summary>
		/// Only GOLD, SILVER, IRON, WOOD and FOOD are stored, under a key made by appending _NUMBER
		/// to the enum name, such as GOLD_NUMBER.
		/// </summary>
		private void CheckSaveResource(ResourcesType type, long num) {
			switch (type) {
				case ResourcesType.GOLD:
				case ResourcesType.SILVER:
				case ResourcesType.IRON:
				case ResourcesType.WOOD:
				case ResourcesType.FOOD: {
						string key = type.ToString().Append("_NUMBER");
						PrefStore.ForPlayer()[key] = num;
						break;
					}
			}
		}

		protected override void DoStop() {}

		private void UpdateResources(ResourcesListDTO dto) {
			if (dto.IsNotNull()) {
				foreach (var res in dto.resourcesList) {
					var type = (ResourcesType)res.resType;
					GetResource(type).Inner.UpdateResources(res);
					// At load a count is saved only when it has reached its cap: number 500 with
					// maxNumber 500 is stored, but 499 is not. Pushed changes are saved without
					// this check.
					if (res.number >= res.maxNumber) {
						CheckSaveResource(type, res.number);
                    }
                }
			}
		}

		/// <summary>
		/// Runs action only while the resource count is above zero, and skips a null action;
		/// otherwise it shows a prompt naming the resource.
		/// </summary>
		public void DOActionWithResCost(ResourcesType type,Action action) {
			if (HasResourceNum(type)) {
				if (action.IsNotNull()) {
					action();
				}
			} else {
					ViewFacade.OpenPrompt(
						"ERRORCODE_COST_DEMAND".GetLan().Formatx(GetResource(type).Name));
			}
		}
	}
}
