/*
 * Keeps the client-side copy of the player's equipment and arm stores and sends equipment actions
 * to the server. Start builds equipMap, equipList and storageEquipIDs from the cached game DTO,
 * creates one ArmStore per ARM_STORE config model, then applies the server's worn lists so worn
 * IDs leave storage. Each public action method runs a coroutine that calls EquipRemoteService and
 * waits for the result; upgrade, strengthen, compose and decompose float a localized message on
 * success. Put-on, take-off, receive and delete changes reach local state through OnPushHandler,
 * which raises onEquipChanged after each update.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MBuilding.Domain;
using System.Linq;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MPlayer;
using FF.Worker;
using FF.IOC.Injection;
using System.Collections;
using Assets.Src.SG.M.MEquip.View;
using CapacityStore = Assets.Src.Core.Framework.Domain.CapacityStore;

namespace Assets.Src.SG.M.MEquip
{
    internal class EquipService : MCommon.Base.BasicService
    {
        [Inject(false)]
        private Assets.Src.SG.Server.Service.EquipRemoteService brs;
        [Inject(false)]
        private Assets.Src.SG.System.ItemService mItemService;
        /// <summary>
        /// Remote endpoint used by every Do* coroutine below.
        /// </summary>
        [Inject(false)]
        private Assets.Src.SG.Server.Service.EquipRemoteService ers;
        [Inject(false)]
        private Assets.Src.SG.System.GameDTOHolder mHolder;
        [Inject(false)]
        private SGViewFacade mViewFacade;
        [Inject(false)]
        private Assets.Src.SG.M.MBuilding.BuildingEventGroup mBEG;
        [Inject(false)]
        private EquipEventGroup mEEG;
        [Inject(false)]
        private Assets.Src.SG.System.SystemEventGroup mSEG;
        [Inject(false)]
        private Assets.Src.SG.M.MCommon.FloatService mFS;
        [Inject(false)]
        private PlayerService mPS;

        //经典兵器类型表
        private List<int> categoryList;

        //经典兵器商店
        private Dictionary<int, ArmStore> armStoreMap;

        //兵器库里的兵器
        private List<long> storageEquipIDs;

        //兵器信息表，包含兵器类型表的兵器,
        Dictionary<long, Assets.Src.SG.M.MEquip.Domain.Equip> equipMap;

        //全部兵器
        List<Assets.Src.SG.M.MEquip.Domain.Equip> equipList;

        /// <summary>
        /// Sort order for storage listings: higher Quality first, then higher StrenLevel, then
        /// higher StarLevel. For two equips of equal quality with StrenLevel 5 (a) and 3 (b), it
        /// returns 3 - 5 = -2, so the level 5 one sorts first.
        /// </summary>
        private static Comparison<Assets.Src.SG.M.MEquip.Domain.Equip> cos = (a, b) => { return a.Quality != b.Quality ? (byte)b.Quality - (byte)a.Quality : (a.StrenLevel != b.StrenLevel ? b.StrenLevel - a.StrenLevel : b.StarLevel - a.StarLevel); };

        public EquipService()
            : base()
        {
        }

        /// <summary>
        /// 得到拥有的兵器类型
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ArmStore GetArmStore(int index)
        {
            // Maps a tab index to an arm store through categoryList, whose order follows the
            // config list read in Start. An index outside categoryList throws.
            return this.armStoreMap[this.categoryList[index]];
        }

        /// <summary>
        /// 得到兵器类型个数
        /// </summary>
        public int ArmStoreNum
        {
            get
            {
                return this.categoryList.Count;
            }
        }

        /// <summary>
        /// 当前兵器类型的Index
        /// </summary>
        public int CurrArmStoreIndex { get; set; }


        public bool HasEquip(long id)
        {
            return this.equipMap.ContainsKey(id);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown ID, so callers holding a possibly stale ID
        /// check HasEquip first, as the push and update handlers do.
        /// </summary>
        public Equip GetEquip(long id)
        {
            return equipMap[id];
        }

        public List<Equip> EquipList
        {
            get
            {
                return equipList;
            }
        }

        public IList<Equip> StorageEquipList
        {
            get
            {
                // On each read, resolves every storage ID to its Equip and orders the result with
                // cos.
                return storageEquipIDs.Stream().Map(i => GetEquip(i)).Sort(cos).ToList();
            }
        }

        /// <summary>
        /// 可以穿的兵器
        /// </summary>
        /// <returns></returns>
        public int GetEquipNum()
        {
            // Counts slots, across all arm stores, whose Level requirement the player meets and
            // for which GetEquip finds a storage equip. That equip either beats the worn one on
            // Intensity or fills a slot that has nothing worn.
            int count = 0;
            foreach (ArmStore a in armStoreMap.Values)
            {
                for (int i = 0; i < a.EquipInfoList.Count; i++)
                {
                    ArmStoreEquipModel e = a.EquipInfoList[i];
                    if (e.Level <= mPS.Player.Level)
                    {
                        Equip equip = GetEquip(a, a.FighterCategory, e.EquipType);
                        if (equip.IsNotNull())
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 找出有兵器穿的类型
        /// </summary>
        /// <returns></returns>
        public int GetArmStoreIndex()
        {
            // Returns the first tab index with such a slot, using the same test as GetEquipNum. If
            // there is none, it falls back to tab 0.
            for (int i = 0; i < categoryList.Count; i++)
            {
                ArmStore a = this.GetArmStore(i);
                for (int j = 0; j < a.EquipInfoList.Count; j++)
                {
                    ArmStoreEquipModel e = a.EquipInfoList[j];
                    if (e.Level <= mPS.Player.Level)
                    {
                        Equip equip = GetEquip(a, a.FighterCategory, e.EquipType);
                        if (equip.IsNotNull())
                        {
                            return i;
                        }
                    }
                }
            }
            return 0;
        }



        /// <summary>
        /// 得到该武器类型的兵器
        /// </summary>
        /// <param name="armStore"></param>
        /// <param name="category"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public Equip GetEquip(ArmStore armStore, FighterCategory category, EquipType type)
        {
            // Starts from the equip worn in that slot, if any, then scans storage for equips of
            // the same category and type, keeping the highest Intensity; on a tie, the earlier
            // pick stays. Example: with Intensity 50 worn, storage equips at 40 and 60 return the
            // 60 one, while storage equips at 40 and 50 leave the worn one in place, and the check
            // below then returns null.
            Equip ret = null;
            long id = 0;
            if (armStore.HasEquip(type))
            {
                ret = armStore.GetEquip(type);
                id = ret.ID;
            }

            //从兵器库找
            for (int i = 0; i < storageEquipIDs.Count; i++)
            {
                Equip e = GetEquip(storageEquipIDs[i]);
                if (e.FighterCategory == category && e.EquipType == type)
                {
                    if (ret == null)
                    {
                        // With nothing worn, the first match seeds ret so the Intensity comparison
                        // has a value to compare against.
                        ret = e;
                    }
                    if (ret.Intensity < e.Intensity)
                    {
                        ret = e;
                    }
                }
            }

            // If the worn equip is still the winner, storage holds nothing better, so null is
            // returned rather than the worn equip.
            if (ret.IsNotNull() && ret.ID == id)
            {
                return null;
            }
            return ret;
        }

        /// <summary>
        /// 穿上兵器
        /// </summary>
        /// <param name="equipID"></param>
        public void PutOnEquip(long equipID)
        {
            // Runs DoPutOn on the job center and returns at once. The worn and storage lists
            // change only when an EquipPutOnDTO reaches OnPushHandler.
            JobCenter.Ins.RunJob(DoPutOn(equipID));
        }


        /// <summary>
        /// 脱掉兵器
        /// </summary>
        /// <param name="equipID"></param>
        public void TakeOffEquip(long equipID)
        {
            // The take-off request also names the ItemID of the arm store at CurrArmStoreIndex.
            JobCenter.Ins.RunJob(DoTakeOff(equipID));
        }


        /// <summary>
        /// 分解兵器
        /// </summary>
        /// <param name="equipList"></param>
        public void DecomposeEquip(IList<Equip> equipList)
        {
            // Each equip in the list is sent as one goods entry with number 1.
            JobCenter.Ins.RunJob(DoDecomposeEquip(equipList));
        }


        /// <summary>
        /// 合成兵器
        /// </summary>
        /// <param name="itemID"></param>
        public void ComposeEquip(int itemID)
        {
            JobCenter.Ins.RunJob(DoComposeEquip(itemID));
        }

        /// <summary>
        /// 强化兵器
        /// </summary>
        /// <param name="equipID"></param>
        /// <param name="dto">材料信息</param>
        public void StrenEquip(long equipID, CostStuffListDTO dto)
        {
            JobCenter.Ins.RunJob(DoStrengthenEquip(equipID, dto));
        }

        /// <summary>
        /// 升星
        /// </summary>
        /// <param name="equipID"></param>
        /// <param name="secure">安全模式</param>
        public void UpgradeStar(long equipID, bool secure)
        {
            JobCenter.Ins.RunJob(DoUpgradeStar(equipID, secure));
        }


        #region 协程方法

        private IEnumerator<Yieldable> DoUpgradeStar(long equipID, bool secure)
        {
            // yield return suspends the coroutine until the server result arrives, and Succeed is
            // read only after that.
            ServerService.ServerResult result = ers.UpgradeStar(equipID, secure);
            yield return result;
            if (result.Succeed)
            {
                EquipDTO dto = result.Response.GetBody<EquipDTO>();
                // UpdateEquip overwrites star level, strengthen level and intensity on the
                // existing Equip before listeners are told through onEquipChanged.
                this.UpdateEquip(dto);
                mFS.Float(CommonExtensions.GetLan("EQUIP_STAR_SUCCESS"));
                mEEG.onEquipChanged.Trigger(this);
            }
        }



        private IEnumerator<Yieldable> DoStrengthenEquip(long equipID, CostStuffListDTO dto)
        {
            ServerService.ServerResult result = ers.Strengthen(equipID, dto);
            yield return result;
            if (result.Succeed)
            {
                // The old level is read before UpdateEquip overwrites it. A succeeded request
                // whose returned strenLevel is not above the old one is shown as a failure: old 3
                // and new 3 floats EQUIP_STREN_FAIL, while new 4 floats EQUIP_STREN_SUCCESS.
                int oldLevel = this.GetEquip(equipID).StrenLevel;
                EquipDTO newDto = result.Response.GetBody<EquipDTO>();

                if (oldLevel < newDto.strenLevel)
                {
                    mFS.Float(CommonExtensions.GetLan("EQUIP_STREN_SUCCESS"));
                }
                else
                {
                    mFS.Float(CommonExtensions.GetLan("EQUIP_STREN_FAIL"));
                }
                this.UpdateEquip(newDto);
                mEEG.onEquipChanged.Trigger(this);
            }
        }

        private IEnumerator<Yieldable> DoComposeEquip(int itemID)
        {
            ServerService.ServerResult result = ers.Compose(itemID);
            yield return result;
            if (result.Succeed)
            {
                // Changes no local equipment state. New equips are added only through UpdateEquip
                // calls, such as the EquipReceiveDTO branch of OnPushHandler.
                mFS.Float(CommonExtensions.GetLan("EQUIP_COMPOSE_SUCCESS"));
            }
        }

        private IEnumerator<Yieldable> DoDecomposeEquip(IList<Equip> equipList)
        {

            // One DTO carries the whole batch, built before the single Decompose request.
            DecomposeGoodsListDTO dto = new DecomposeGoodsListDTO();
            dto.goodsList = new List<DecomposeGoodsDTO>();
            foreach (Equip e in equipList)
            {
                DecomposeGoodsDTO g = new DecomposeGoodsDTO();
                g.itemID = e.ItemID;
                g.id = e.ID;
                g.number = 1;
                dto.goodsList.Add(g);
            }

            ServerService.ServerResult result = ers.Decompose(dto);
            yield return result;
            // Equips are removed from local lists only by the EquipDeleteDTO branch of
            // OnPushHandler.
            if (result.Succeed)
            {
                mFS.Float(CommonExtensions.GetLan("EQUIP_DECOMPOSE_SUCCESS"));
            }
        }


        private IEnumerator<Yieldable> DoTakeOff(long equipID)
        {
            ServerService.ServerResult result = ers.TakeOff(equipID, GetArmStore(CurrArmStoreIndex).ItemID);
            yield return result;
            if (result.Succeed)
            {
            }
        }

        private IEnumerator<Yieldable> DoPutOn(long equipID)
        {
            ServerService.ServerResult result = ers.PutOn(equipID);
            yield return result;
            // Nothing changes here; the EquipPutOnDTO branch of OnPushHandler updates the worn and
            // storage lists.
            if (result.Succeed)
            {

            }
        }
        #endregion


        protected override IEnumerator<Yieldable> Start()
        {
            // The collections are created before UpdateEquip and UpdateArmStore write into them.
            storageEquipIDs = new List<long>();
            equipMap = new Dictionary<long, Equip>();
            equipList = new List<Equip>();
            EquipListDTO equipListDTO = this.mHolder.GameDTO.equipList;
            if (equipListDTO != null && equipListDTO.equips.IsNotBlank())
            {
                for (int i = 0; i < equipListDTO.equips.Count; i++)
                {
                    // Each new equip first lands in storageEquipIDs, and worn ones are taken out
                    // again when the arm stores are applied below. So this loop runs first;
                    // otherwise HasEquip would not find the worn IDs.
                    UpdateEquip(equipListDTO.equips[i]);

                }
            }
            //从配置表中获取军种标签栏
            armStoreMap = new Dictionary<int, ArmStore>();
            categoryList = new List<int>();
            // One tab per ARM_STORE config model, in list order. armStoreMap is filled before any
            // server DTO is applied, because UpdateArmStore indexes it by itemID and throws on an
            // unknown one.
            var list = mItemService.GetItemModels<ArmStoreModel>(SGItemType.ARM_STORE);

            for (int i = 0; i < list.Count; i++)
            {
                ArmStore armStore = new ArmStore(list[i]);
                armStoreMap[armStore.ItemID] = armStore;
                categoryList.Add(armStore.ItemID);
            }

            ArmStoreListDTO dTO = this.mHolder.GameDTO.armStoreList;
            if (dTO.IsNotNull() && dTO.armStores.IsNotBlank())
            {
                for (int i = 0; i < dTO.armStores.Count; i++)
                {
                    ArmStoreDTO armStoreDTO = dTO.armStores[i];
                    UpdateArmStore(armStoreDTO);
                }
            }

            // Handlers are registered last, after equips and stores exist, and Stop removes the
            // same two.
            this.mBEG.onEntry.AddHandler(OnEntryBuildingHandler);

            this.mSEG.onPush.AddHandler(OnPushHandler);
            yield break;
        }

        protected override void Stop()
        {
            this.mBEG.onEntry.RemoveHandler(OnEntryBuildingHandler);
            this.mSEG.onPush.RemoveHandler(OnPushHandler);
        }



        private void OnPushHandler(ServerPushService sps, Response response)
        {
            // Each body type is tested separately, and every matched branch ends by raising
            // onEquipChanged.
            if (response.Body is EquipPutOnDTO)
            {
                EquipPutOnDTO dto = response.GetBody<EquipPutOnDTO>();
                UpdateArmStore(dto.armStore);
                // UpdateArmStore has already dropped worn IDs from storage, so this second Remove
                // just returns false. A takeOffID of 0 means no equip was swapped out; any other
                // value returns the replaced equip to storage.
                storageEquipIDs.Remove(dto.equipID);
                if (dto.takeOffID != 0)
                {
                    storageEquipIDs.Add(dto.takeOffID);
                }
                mEEG.onEquipChanged.Trigger(this);
            }
            if (response.Body is EquipTakeOffDTO)
            {
                EquipTakeOffDTO dto = response.GetBody<EquipTakeOffDTO>();
                UpdateArmStore(dto.armStore);
                // The taken-off ID is added here because the refreshed wornEquips list no longer
                // contains it.
                storageEquipIDs.Add(dto.equipID);
                mEEG.onEquipChanged.Trigger(this);
            }
            if (response.Body is EquipDeleteDTO)
            {
                EquipDeleteDTO dto = response.GetBody<EquipDeleteDTO>();
                foreach (long id in dto.equips)
                {
                    // Unknown IDs are skipped, and each known one is removed from all three
                    // collections. onEquipChanged fires even when no ID matched.
                    if (this.HasEquip(id))
                    {
                        Equip e = GetEquip(id);
                        equipMap.Remove(id);
                        equipList.Remove(e);
                        storageEquipIDs.Remove(id);
                    }
                }
                mEEG.onEquipChanged.Trigger(this);
            }
            if (response.Body is EquipReceiveDTO)
            {
                EquipReceiveDTO dto = response.GetBody<EquipReceiveDTO>();
                // UpdateEquip adds unseen equips to storage and refreshes known ones.
                dto.equipList.equips.ForEach(equipDTO => { UpdateEquip(equipDTO); });
                mEEG.onEquipChanged.Trigger(this);
            }
        }




        private void OnEntryBuildingHandler(Building building)
        {
            // Entering a SMITHY building opens the equip view with argument 0.
            if (building.TypeModel.Type == BuildingType.SMITHY)
            {
                this.mViewFacade.OpenEquip(0);
            }
        }



        private void UpdateArmStore(ArmStoreDTO dto)
        {
            // Replaces the store's worn set with the DTO's: it registers the capacity item, stores
            // wornEquips as SupplierIDs, and clears the store. Then, for each worn ID, it removes
            // the ID from storage and puts on the known Equip. An itemID with no config entry
            // throws on this indexer, and a worn ID not in equipMap is only removed from storage.
            ArmStore armStore = armStoreMap[dto.itemID];
            CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
            armStore.SupplierIDs = dto.wornEquips;
            armStore.Clear();

            dto.wornEquips.Stream()
                .ForEach(id =>
                {
                    this.storageEquipIDs.Remove(id);
                    if (this.HasEquip(id))
                    {
                        armStore.PutOnEquip(this.GetEquip(id));
                    }
                });
        }

        private void UpdateEquip(EquipDTO dto)
        {
            Assets.Src.SG.M.MEquip.Domain.Equip equip;
            // An Equip is created from its EquipModel only for an unseen ID and is added to
            // equipMap, equipList and storage. A known ID keeps its place, so a worn equip stays
            // out of storage. Both paths then refresh the capacity supplier and copy star level,
            // strengthen level and intensity.
            if (this.HasEquip(dto.id))
            {
                equip = this.GetEquip(dto.id);
            }
            else
            {
                equip = new Assets.Src.SG.M.MEquip.Domain.Equip(mItemService.GetItemModel<EquipModel>(dto.itemID), dto.id);
                equipList.Add(equip);
                equipMap[dto.id] = equip;
                storageEquipIDs.Add(equip.ID);
            }
            CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
            equip.StarLevel = dto.starLevel;
            equip.StrenLevel = dto.strenLevel;
            equip.Intensity = dto.intensity;
        }
    }
}
