/*
 * Keeps the item catalogue and answers item model lookups by ID, alias or item type. DoInit reads
 * an item index from config/itemmodelinfo, parses it on the ASSISTANT job and fills the alias/ID
 * maps and per-type lists. It also keeps the raw config/itemmodels bytes, which each
 * ItemModelSubstitute uses with the injector to build a model when one is asked for. TryToDoAction
 * and the CreateAward overloads build action results and awards on top of these lookups. After
 * boot finishes, capacity items from the game DTO and later pushes are passed to CapacityStore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Domain;
using FF.Common;
using FF.Common.Stream;
using FF.Event;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace  Assets.Src.SG.System {

    class ItemService  : PushReceiverService {

        [Inject(false)]
        private ResService mResServcie;

        [Inject(false)]
        private Injector mInjector;

        [Inject(false)]
        private LuaService mLuaService;

        [Inject(false)]
        private GameDTOHolder gameDTOHolder;

        [Inject(false)]
        private SystemEventGroup mSEG;

        /// <summary>
        /// Raw bytes of config/itemmodels, handed to every GetModel call; null until the second
        /// load in DoInit ends and again after DoStop.
        /// </summary>
        private byte[] mItemModelsBytes;
        /// <summary>
        /// The two alias maps below are written together in AddModel and DoInit, so each alias maps
        /// back to its item ID.
        /// </summary>
        private IDictionary<int, string> mItemID_Alias_Map;
        private IDictionary<string, int> mAlias_ItemID_Map;
        private IDictionary<int, ItemModelSubstitute> mSubstituteMap;
        /// <summary>
        /// Substitutes grouped by item type; AddModel appends here, so adding the same ItemID twice
        /// leaves two list entries while mSubstituteMap keeps the last one.
        /// </summary>
        private IDictionary<SGItemType, IList<ItemModelSubstitute>> mSubstituteListMap;
        /// <summary>
        /// One provider per item type; a later RegisterItemProvider for the same type replaces the
        /// earlier one.
        /// </summary>
        private IDictionary<SGItemType, ItemProvider> mItemProviderMap;
        private IDictionary<long, CapacitySupplier> mCapacitySupplierMap;

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an unknown ID, as AliasToItemID
        /// does for an unknown alias.
        /// </summary>
        public string ItemIDToAlias(int itemID) {
            return mItemID_Alias_Map[itemID];
        }

        public int AliasToItemID(string alias) {
            return mAlias_ItemID_Map[alias];
        }

        /// <summary>
        /// Registers a model at runtime in all four lookup structures, overwriting any entry with
        /// the same ID or alias.
        /// </summary>
        public void AddModel(ItemModel model) {
            var substitute = new ItemModelSubstitute(model);
            mSubstituteMap[substitute.ItemID] = substitute;
            IList<ItemModelSubstitute> list;
            if (!mSubstituteListMap.TryGetValue(substitute.ItemType, out list)) {
                list = new List<ItemModelSubstitute>();
                mSubstituteListMap.Add(substitute.ItemType, list);
            }
            list.Add(substitute);
            mItemID_Alias_Map[substitute.ItemID] = substitute.Alias;
            mAlias_ItemID_Map[substitute.Alias] = substitute.ItemID;
        }

        /// <summary>
        /// Unknown IDs throw ArgumentException; known ones are built by the substitute from the
        /// shared model bytes.
        /// </summary>
        public TModel GetItemModel<TModel>(int itemID) where TModel : class, ItemModel{
            ItemModelSubstitute substitute;
            if (mSubstituteMap.TryGetValue(itemID, out substitute)) {
                return substitute.GetModel<TModel>(mItemModelsBytes, mInjector);
            }
            throw new ArgumentException("指定ItemModel不存在 -> ItemID:" + itemID);
        }

        /// <summary>
        /// A positive ID wins: for itemID 0 and alias "x", the lookup goes by alias.
        /// </summary>
        public TModel GetItemModel<TModel>(int itemID, string alias) where TModel : class, ItemModel {
            if (itemID > 0) {
                return GetItemModel<TModel>(itemID);
            }
            return  GetItemModel<TModel>(alias);
        }

        /// <summary>
        /// A non-blank alias wins; with a blank alias the lookup falls back to the ID.
        /// </summary>
        public TModel GetItemModel<TModel>(string alias, int itemID) where TModel : class, ItemModel {
            if (alias.IsNotBlank()) {
                return GetItemModel<TModel>(alias);
            }
            return GetItemModel<TModel>(itemID);
        }

        public TModel GetItemModel<TModel>(string alias) where TModel : class, ItemModel {
            return GetItemModel<TModel>(AliasToItemID(alias));
        }

        /// <summary>
        /// Appends to the caller's list when one is given; an unknown type logs a warning and
        /// returns the list unchanged.
        /// </summary>
        public IList<TModel> GetItemModels<TModel>(SGItemType itemType, IList<TModel> result = null) where TModel : class, ItemModel {
            result = result ?? new List<TModel>();
            IList<ItemModelSubstitute> list;
            if (mSubstituteListMap.TryGetValue(itemType, out list)) {
                foreach (var substitute in list) {
                    result.Add(GetItemModel<TModel>(substitute.ItemID));
                }
            } else {
                this.Warn("不存在此ItemType -> {0}", itemType.GetName());
            }
            return result;
        }

        /// <summary>
        /// An unknown type logs a warning and yields an empty stream instead of throwing.
        /// </summary>
        public Stream<TModel> GetItemModelStream<TModel>(SGItemType itemType) where TModel : class, ItemModel {
            IList<ItemModelSubstitute> list;
            if (mSubstituteListMap.TryGetValue(itemType, out list)) {
                return list.Stream().Map(i => GetItemModel<TModel>(i.ItemID));
            }
            this.Warn("不存在此ItemType -> {0}", itemType.GetName());
            return Stream<TModel>.Of(new TModel[0]);
        }

        public Stream<int> GetItemIDs(SGItemType itemType) {
            return mSubstituteListMap.Get(itemType).Stream().Map(i => i.ItemID);
        }

        public void RegisterItemProvider(ItemProvider provider, SGItemType itemType) {
            mItemProviderMap[itemType] = provider;
        }

        /// <summary>
        /// Builds an ActionResult from the action plan of self's model: a missing plan throws
        /// ArgumentException. Each demand gets a supplier item and model, and each award model
        /// becomes a DynamicAward. Demands are resolved in plan order, and the result lists keep
        /// that order.
        /// </summary>
        public ActionResult TryToDoAction(LocalAction action, ItemCore self, IDictionary<string, object> extParams = null) {
			var selfModel = GetItemModel<ItemModel>(self.ItemID);
            var planModel = selfModel.GetActionPlan(action);
            if (planModel.IsNull()) {
                throw new ArgumentException("没有指定的Action，请检查配置!! " + action.GetName());
            }
            var demandResultList = new List<DemandResult>();
            foreach (var demand in planModel.Demands) {
                Item supplierItem = null;
                ItemModel supplierModel = null;
                // For an assigned demand, the supplier's type comes from its item ID, and the item
                // comes from the provider registered for that type. With no such provider, the
                // dictionary indexer throws.
                if (demand.AssignedItem) {
                    supplierModel = GetItemModel<ItemModel>(demand.ItemID, demand.Alias);
                    var supplierType = SGItemTypes.ForItemID(supplierModel.ItemID);
                    var supplierProvider = mItemProviderMap[supplierType];
                    supplierItem = supplierProvider.GetSingleItem(supplierModel.ItemID);
                }
                // The demand may keep, replace or supply the item itself; a null result throws.
                supplierItem = demand.SupplyItem(supplierItem, self, extParams);
                if (supplierItem.IsNull()) {
                    throw new NullReferenceException("无法获取Demand指定的Item，请检查配置!!");
                }
                // Unassigned demands learn their model only from the item that SupplyItem
                // returned.
                if (supplierModel.IsNull()) {
                    supplierModel = GetItemModel<ItemModel>(supplierItem.ItemID);
                }
                
                var demandResult = new DemandResult(self, supplierItem, supplierModel, demand, extParams);
                demandResultList.Add(demandResult);
            }
            var awardList = new List<Award>();
            // Awards are optional: a blank list gives an ActionResult with an empty award list.
            if (planModel.Awards.IsNotBlank()) {
                planModel.Awards.Stream().Map(i => {
                    return new DynamicAward(GetItemModel<ItemModel>(i.ItemID, i.Alias), self, i, extParams);
                }).ForEach(i => awardList.Add(i));
            }

            return new ActionResult(action, demandResultList, awardList);
        }
 
   

        public Award CreateAward(AwardModel awardModel, ItemCore self = null, IDictionary<string, object> extParams = null) {
            var model = GetItemModel<ItemModel>(awardModel.ItemID, awardModel.Alias);
		    // The count comes from the award model itself, given self and extParams, both of which
		    // may be null.
		    var number = awardModel.CountNumber(self, extParams);
            return new Award(model, number);
		}

        /// <summary>
        /// 将服务器返回的AwardDTO对象转换为Award对象
        /// </summary>
		public Award CreateAward(AwardDTO dto) {
			var model = GetItemModel<ItemModel>(dto.itemID);
            return new Award(model, dto.number);
		}

        public IList<Award> CreateAwardList(AwardListDTO dto) {
            return CreateAwardList(dto.awardList);
        }

		/// <summary>
		/// Each DTO is converted by its item ID, so one unknown ID makes the whole conversion
		/// throw.
		/// </summary>
		public IList<Award> CreateAwardList(List<AwardDTO> awardList) {
            return awardList.Stream().Map(awardDTO => {
                return CreateAward(awardDTO);
            }).ToList();
		}

        public IList<Award> CreateAwardList(IList<AwardModel> modelList) {
            return modelList.Stream().Map(awardModel => {
                return (Award)CreateAward(awardModel);
            }).ToList();
        }

        /// <summary>
        /// Push handler registered in DoStart once boot has finished.
        /// </summary>
        private void OnPushCapacityItemDTO(CapacityItemDTO dto) {
            CapacityStore.Ins.AddOrUpdateSupplier(dto);
        }

        /// <summary>
        /// Starts DoInit as a separate job and does not yield on it.
        /// </summary>
        protected override IEnumerator<Yieldable> DoStart() {
            CommonExtensions.RunAsJob(DoInit());
            mSEG.onBootFinish.AddHandler(new FF.Event.Handler(() => {
                var gameDTO = gameDTOHolder.GameDTO;
                var capacityList = gameDTO.capacityItems.Stream();
                // Loads the boot snapshot first, skipping null entries, and only then subscribes
                // to pushes. Later updates therefore arrive after the initial state.
                capacityList.Filter(FFExtensions.IsNotNull).ForEach(i => CapacityStore.Ins.AddOrUpdateSupplier(i));
                AddOnPush<CapacityItemDTO>(OnPushCapacityItemDTO);
            }), 0, true);
            yield break;
        }

        private IEnumerator<Yieldable> DoInit() {
            // Maps are recreated on every init, so a restart drops models added through AddModel.
            mItemID_Alias_Map = new Dictionary<int, string>();
            mAlias_ItemID_Map = new Dictionary<string, int>();
            mSubstituteMap = new Dictionary<int, ItemModelSubstitute>();
            mItemProviderMap = new Dictionary<SGItemType, ItemProvider>();
            mCapacitySupplierMap = new Dictionary<long, CapacitySupplier>();
			var res = mResServcie.LoadText("config/itemmodelinfo", "ItemModelInfo");
            yield return res;
			var resText = res.AsText();
			var jsonText = resText.text;
			// JSON parsing and map building run on the ASSISTANT job; TransferEnd returns from it.
			yield return Jobs.Transfer("ASSISTANT");
            var watch = CommonUtils.StartWatch();
			var modelInfo = JsonUtility.FromJson<ItemModelList>(jsonText);
            // A single pass fills the three maps through Peek, then groups by ItemType into
            // mSubstituteListMap; for a duplicate ID or alias, the later entry overwrites the
            // earlier one in the maps.
            mSubstituteListMap = modelInfo.ModelInfoList.Stream().Peek(
			i => mItemID_Alias_Map[i.ItemID] = i.Alias).Peek(
			i => mAlias_ItemID_Map[i.Alias] = i.ItemID).Peek(
			i => mSubstituteMap[i.ItemID] = i).GroupBy(
			i => i.ItemType);
            watch.Stop();
            this.Info("初始化ItemModel用时 {0} 毫秒, 数量：{1}", watch.ElapsedMilliseconds, modelInfo.ModelInfoList.Count);
            yield return Jobs.TransferEnd();
			// The resource goes back only after its text has been parsed.
			mResServcie.Back(resText);

			var resModels = mResServcie.LoadText("config/itemmodels", "ItemModels");
			yield return resModels;
			var resModelsText = resModels.AsText();
			mItemModelsBytes = resModelsText.bytes;
			mResServcie.Back(resModelsText);
			
		}

		/// <summary>
		/// Clears all state, so lookups after a stop fail until the service starts again.
		/// </summary>
		protected override void DoStop() {
            mItemModelsBytes = null;
			mItemID_Alias_Map = null;
			mAlias_ItemID_Map = null;
			mSubstituteMap = null;
			mSubstituteListMap = null;
			mItemProviderMap = null;
            mCapacitySupplierMap = null;
		}

	}
}
