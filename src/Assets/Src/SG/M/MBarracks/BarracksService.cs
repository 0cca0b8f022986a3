/*
 * Keeps the client-side roster of soldier types, one Soldier per soldier item model, and keeps
 * their counts in step with server data and local production. DoStart registers the service as the
 * soldier item provider, builds the list and an item-ID map from the models, and seeds counts from
 * the game DTO. It then subscribes to boot, production, building-entry and push events, and DoStop
 * removes the boot, production and building-entry handlers. Server pushes and production changes
 * reach each Soldier through its Inner interface, after a lookup by item ID in GetSoldier. The
 * query methods filter the shared list for owned, damaged or transformable soldiers.
 */
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MParadeGround;
using FF.IOC.Injection;
using UnityEngine;
using Assets.Src.SG.Server.Service;
using FF.Common.Stream;
using FF.Event;
using FF.Worker;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MBarracks
{
    class BarracksService : PushReceiverService, ItemProvider
    {
        /// <summary>
        /// 相关服务
        /// </summary>
        [Inject]
        GameDTOHolder gameDTOHolder;
        [Inject]
        SGViewFacade mViewFacade;
        [Inject]
        SystemEventGroup mSEG;
        [Inject]
        ProductionEventGroup mPEG;
        [Inject]
        BuildingEventGroup mBEG;
        [Inject]
        ItemService mItemService;
        [Inject]
        ProductionService mProductionService;
        [Inject]
        ParadeGroundService mParadeGroundService;
        [Inject]
        ProduceRemoteService mPRS;

        /// <summary>
        /// Both collections are created in DoStart and hold the same Soldier objects: the map gives
        /// lookup by item ID, and the list keeps model order, which matches each soldier's Index.
        /// </summary>
        Dictionary<int, Soldier> mSoldierMap;
        IList<Soldier> mSoldierList;

        /// <summary>
        /// 兵营的itemID
        /// </summary>
        int mProducerItemID;

        public BarracksService()
        {
        }

        /// <summary>
        /// Keeps only soldiers with at least one damaged unit.
        /// </summary>
        public Stream<Soldier> GetDamageSoldiers()
        {
            return mSoldierList.Stream().
                Filter(i => i.DamagedNum > 0);
        }

        /// <summary>
        /// Uses the same test as GetDamageSoldiers but counts in a plain loop, and returns 0 for an
        /// empty list.
        /// </summary>
        public int CountDamageSoldier()
        {
            int count = 0;
            for (int i = 0; i < mSoldierList.Count; i++)
            {
                if (mSoldierList[i].DamagedNum > 0)
                    { count++; }
            }
            return count;
        }

        /// <summary>
        /// Number includes pending local changes, so a soldier counts as owned while local
        /// additions are unconfirmed by the server.
        /// </summary>
        public Stream<Soldier> GetOwnSoldiers()
        {
            return mSoldierList.Stream().
                Filter(i => i.Number > 0);
        }

        public IList<Soldier> GetSoldierList()
        {
            return mSoldierList;
        }

        public IList<Soldier> GetTransformSoldierList()
        {
            return mSoldierList.Stream().
                Filter(i => i.Model.Transformable).ToList();
        }

        /// <summary>
        /// Push and production handlers call Inner directly on the result of this map lookup.
        /// </summary>
        public Soldier GetSoldier(int itemID)
        {
            return mSoldierMap.Get(itemID);
        }

        /// <summary>
        /// Only barracks buildings are handled; the building's producer ID is recorded before the
        /// barracks view opens.
        /// </summary>
        private void OnEntryBuildingHandler(Building building)
        {
            if (building.TypeModel.Type == BuildingType.BARRACKS)
            {
                mProducerItemID = building.Model.ProducerID;
                mViewFacade.OpenBarracks(building, 0);
            }
        }

        /// <summary>
        /// After boot, each soldier's local alteration is increased by the locally counted
        /// production for its item ID.
        /// </summary>
        private void OnBootFinishHandler()
        {
            foreach (Soldier itemSoldier in mSoldierList)
            {
                int localChangeNum = mProductionService.CountProductLocalNumber(itemSoldier.ItemID);

                itemSoldier.Inner.UpdateLocalAlterNumber(localChangeNum);
            }
        }

        protected override IEnumerator<Yieldable> DoStart()
        {
            mItemService.RegisterItemProvider(this, SGItemType.SOLDIER);
            mSoldierMap = new Dictionary<int, Soldier>();
            mSoldierList = new List<Soldier>();

            yield return Jobs.Transfer("ASSISTANT");

            // The model query runs between Transfer("ASSISTANT") and TransferEnd.
            IList<SoldierModel> models = mItemService.GetItemModels<SoldierModel>(SGItemType.SOLDIER, null);

            yield return Jobs.TransferEnd();

            // index counts every model, while transformIndex counts only the transformable models
            // before the current one; models A (transformable), B (not) and C (transformable) get
            // (0,0), (1,1) and (2,1).
            int index = 0, transformIndex = 0;
            foreach (SoldierModel model in models)
            {
                Soldier itemSoldier = new Soldier(model, index, transformIndex);
                mSoldierMap[model.ItemID] = itemSoldier;
                mSoldierList.Add(itemSoldier);
                index++;
                if (model.Transformable)
                    { transformIndex++; }
            }

            GameDTO gameDTO = gameDTOHolder.GameDTO;
            // Counts are seeded only when the DTO has a soldier list with entries.
            if (gameDTO.soldierList.IsNotNull() && gameDTO.soldierList.soldiers.IsNotBlank())
            {
                this.UpdateSoldiers(gameDTO.soldierList);
            }

            mSEG.onBootFinish.AddHandler(OnBootFinishHandler, 0, true);

            // The filter passes only soldier producers, because the handler looks up the task's
            // first product as a soldier.
            mPEG.onNumberChanged.AddHandler(OnNumberChangedHadler, 0, false).Filter(
                (producer) => { return producer.ItemType == SGItemType.SOLDIER_PRODUCER; });

            mBEG.onEntry.AddHandler(OnEntryBuildingHandler, 0, false);
            // 监听推送
            this.AddOnPush<SoldierAlterDTO>(OnPushSoldierAlterDTO);
            this.AddOnPush<SoldierDamagedAlterDTO>(OnPushSoldierDamageAlterDTO);
            this.AddOnPush<SoldierDTO>(OnPushSoldierDTO);
        }

        protected override void DoStop()
        {
            mPEG.onNumberChanged.RemoveHandler(OnNumberChangedHadler);
            mSEG.onBootFinish.RemoveHandler(OnBootFinishHandler);
            mBEG.onEntry.RemoveHandler(OnEntryBuildingHandler);
        }

		/// <summary>
		/// 更新兵种数量
		/// </summary>
		private void OnPushSoldierAlterDTO(SoldierAlterDTO dto)
		{
            // The DTO carries a magnitude and a sign flag, so alterNum 5 with positive false
            // becomes -5.
            long num = dto.positive ? dto.alterNum : -dto.alterNum;
			this.GetSoldier(dto.itemID).Inner.AlterNumber(num);
		}

        /// <summary>
        /// 更新军团损伤兵数量
        /// </summary>
        private void OnPushSoldierDamageAlterDTO(SoldierDamagedAlterDTO dto)
        {
            long num = dto.positive ? dto.alterNum : -dto.alterNum;
            GetSoldier(dto.itemID).Inner.DamageAlterNumber(num);
        }

        private void UpdateSoldiers(SoldierListDTO dto)
        {
            foreach (SoldierDTO soldierDTO in dto.soldiers)
            {
                this.UpdateSoldier(soldierDTO);
            }
        }

        private void UpdateSoldier(SoldierDTO dto)
        {
            // The supplier capacity is stored in CapacityStore, which Soldier's attribute getters
            // read when no units are owned.
            CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
            Soldier soldier = GetSoldier(dto.itemID);
            soldier.Inner.Update(dto);
        }

        /// <summary>
        /// 更新兵种产出
        /// </summary>
        private void OnPushSoldierDTO(SoldierDTO dto)
        {
            UpdateSoldier(dto);
        }

        private void OnNumberChangedHadler(Producer producer, ProduceTask task, int number,
            int localNumber, int alterNum)
        {
            // Only alterNum is used; it is added to the local alteration of the soldier named by
            // the task's first product.
            this.GetSoldier(task.FirstProduct.ItemID).Inner.UpdateLocalAlterNumber(alterNum);
        }

        /// <summary>
        /// Once DoStart has registered this service, ItemService can fetch soldiers through this
        /// method.
        /// </summary>
        Item ItemProvider.GetSingleItem(int itemID)
        {
            return GetSoldier(itemID);
        }

    }
}
