/*
 * Keeps the client-side inventory of goods in two collections: a dictionary keyed by item ID for
 * lookups and a list for filtered, sorted views. Both are changed only through UpdateGoods and
 * AddGoods. DoStart fills them from the game DTO, then subscribes to GoodsAlterDTO pushes and the
 * boot-finish event, and registers the service as the goods item provider. Each push adjusts a
 * count and raises onGoodsChanged for presenters. Requests to use, compose or decompose goods run
 * as JobCenter jobs against the remote service. The service also answers function-prompt queries
 * for the backpack and chip-compose prompts.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.Server.Enum;
using FF.Event;
using FF.Worker;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using System.Collections;
using FF.IOC.Injection;
using FF.Common.Stream;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MProduction;

namespace Assets.Src.SG.M.MPackages
{
    internal class PackagesService : PushReceiverService, ItemProvider, FuncPromptProvider
    {
        [Inject]
        private ItemService mItemService;

        [Inject]
        private GameDTOHolder holder;

        [Inject]
        private PackagesRemoteService prs;

        [Inject]
        private SystemEventGroup mSEG;

        [Inject]
        private PackagesEventGroup mPEG;

        [Inject]
        private ProductionService mProductionService;

        [Inject]
        private FloatService mFS;

        #region Variables

        /// <summary>
        /// Holds the same Goods objects as goodsList. AddGoods adds an entry to both, and
        /// UpdateGoods removes it from both once its Number reaches zero or below.
        /// </summary>
        private Dictionary<int, Goods> goodsMap = new Dictionary<int, Goods>();

        private List<Goods> goodsList = new List<Goods>();

        #endregion

        #region Public Methods
        public bool HasGoods(int itemID)
        {
            return this.goodsMap.ContainsKey(itemID);
        }

        public Goods GetGoods(int itemID)
        {
            // Uses the dictionary indexer, so an item that is not held throws
            // KeyNotFoundException. Check HasGoods first, or use GetGoodsNum.
            return this.goodsMap[itemID];
        }

        /// <summary>
        /// Returns 0 instead of throwing when the item is not held.
        /// </summary>
        public long GetGoodsNum(int itemID)
        {
            if (HasGoods(itemID))
            {
                return GetGoods(itemID).Number;
            }
            return 0;
        }

        public long GetGoodsNum(string alias)
        {
            return GetGoodsNum(mItemService.AliasToItemID(alias));
        }

        public Stream<GoodsModel> GetGoodsModels(GoodsType type)
        {
            // Works on every goods item ID known to ItemService (the catalog), not only on goods
            // the player holds.
            return mItemService.GetItemIDs(SGItemType.GOODS).Filter(delegate (int itemID)
            {
                // The type is read from two digits of the ID. For example, 1030501 / 10000 = 103,
                // and 103 % 100 = 3, so it matches the GoodsType whose value is 3.
                return itemID / 10000 % 100 == (int)type;
            }).Map(delegate (int itemID)
            {
                return mItemService.GetItemModel<GoodsModel>(itemID);
            }).Sort(delegate (GoodsModel a, GoodsModel b)
            {
                // Sorts ascending by Height. All goods lists in this class use the same order.
                return a.Height - b.Height;
            });
        }

        public GoodsModel GetFirstGoodsModels(GoodsType type)
        {
            // Returns the catalog model with the smallest Height for the type.
            return GetGoodsModels(type).GetFirst().Value;
        }

        /// <summary>
        /// Unlike GetGoodsModels, this filters the held goods only.
        /// </summary>
        public IList<Goods> GetGoodsList(GoodsType type)
        {
            return goodsList.Stream().Filter(delegate (Goods goods)
            {
                return goods.GoodsType == type;
            }).Sort(delegate (Goods a, Goods b)
            {
                return a.Model.Height - b.Model.Height;
            }).ToList();
        }

        public List<Goods> GetGoodsList(GoodsSpaceType type)
        {
            List<Goods> list = new List<Goods>();
            // The PACKAGES tab is the union of the RESOURCE, OTHER and PLUS space types. Every
            // other space type matches exactly. Each call returns a new list.
            if (type == GoodsSpaceType.PACKAGES)
            {
                for (int i = 0; i < goodsList.Count; i++)
                {
                    if (goodsList[i].SpaceType == GoodsSpaceType.RESOURCE
                        || goodsList[i].SpaceType == GoodsSpaceType.OTHER
                        || goodsList[i].SpaceType == GoodsSpaceType.PLUS)
                    {
                        list.Add(goodsList[i]);
                    }
                }
            }
            else
            {
                for (int i = 0; i < goodsList.Count; i++)
                {
                    if (goodsList[i].SpaceType == type)
                    {
                        list.Add(goodsList[i]);
                    }
                }
            }
            list.Sort(delegate (Goods a, Goods b)
            {
                return a.Model.Height - b.Model.Height;
            });
            return list;
        }

        public void UseGoods(int itemID, int num)
        {
            // This method does not change the local count. In this class, counts change through
            // UpdateGoods, which the push handler calls.
            JobCenter.Ins.RunJob(DoUseGoods(itemID, num, GoodsUseType.NORMAL));
        }
        
        public void DecomposeGoods(IList<Goods> goodsList)
        {
            JobCenter.Ins.RunJob(DoDecomposeGoods(goodsList));
        }

        public void ComposeGoods(int itemID, int num)
        {
            JobCenter.Ins.RunJob(DoComposeGoods(itemID, num));
        }
        #endregion


        #region Push Methods
        #endregion

        #region PushReceiverService Implement

        /// <summary>
        /// Order matters: the inventory is filled before the push handler and the item provider are
        /// registered.
        /// </summary>
        protected override IEnumerator<Yieldable> DoStart()
        {
            FuncPromptService.Ins.RegisterProvider(
                this,
                FuncPromptType.BACKPACK,
                FuncPromptType.CHIP_COMPOSE);

            yield return Jobs.Transfer("ASSISTANT");

            //init dict
            goodsMap = new Dictionary<int, Goods>();
            goodsList = new List<Goods>();
            GoodsListDTO dto = holder.GameDTO.goodsList;
            // A null DTO or an empty list leaves the inventory empty.
            if (dto.IsNotNull() && dto.goodsList.IsNotBlank())
            {
                for (int i = 0; i < dto.goodsList.Count; i++)
                {
                    GoodsDTO goodsDTO = dto.goodsList[i];
                    // Goes through UpdateGoods, so an entry whose resulting Number is zero or less
                    // is dropped at once.
                    UpdateGoods(goodsDTO.itemID, goodsDTO.number);
                }
            }

            yield return Jobs.TransferEnd();

            AddOnPush<GoodsAlterDTO>(OnPushGoodsAlterDTO);

            mSEG.onBootFinish.AddHandler(OnBootFinishHandler);

            mItemService.RegisterItemProvider(this, SGItemType.GOODS);

        }

        protected override void DoStop()
        {
            // Only the boot-finish subscription is removed here.
            mSEG.onBootFinish.RemoveHandler(OnBootFinishHandler);
        }
        #endregion

        #region ItemProvider Implements
        /// <summary>
        /// For an item that is not held, this returns a new Goods built from the model. That object
        /// is not stored, so querying unowned items never adds them to the inventory.
        /// </summary>
        Item ItemProvider.GetSingleItem(int itemID)
        {
            Goods goods = null;
            if (HasGoods(itemID))
            {
                goods = GetGoods(itemID);
            }
            else
            {
                GoodsModel itemModel = mItemService.GetItemModel<GoodsModel>(itemID);
                goods = new Goods(itemModel);
            }
            return goods;
        }

        #endregion

        #region management goods
        /// <summary>
        /// Finds the goods or creates them, applies the number through AlterNumber, and removes the
        /// entry from both collections when Number is zero or below.
        /// </summary>
        public void UpdateGoods(int itemID, long number)
        {
            Goods goods;
            if (HasGoods(itemID))
            {
                goods = GetGoods(itemID);
            }
            else
            {
                goods = AddGoods(itemID);
            }
            goods.AlterNumber(number);
            if (goods.Number <= 0)
            {
                goodsMap.Remove(goods.ItemID);
                goodsList.Remove(goods);
            }
        }

        /// <summary>
        /// Precondition: the item must not be held yet. Otherwise the map entry is replaced, but
        /// the list gains a second Goods for the same ID.
        /// </summary>
        private Goods AddGoods(int itemID)
        {
            GoodsModel goodsModel = mItemService.GetItemModel<GoodsModel>(itemID);
            Goods goods = new Goods(goodsModel);
            goodsMap[goods.ItemID] = goods;
            goodsList.Add(goods);
            return goods;
        }

        #endregion

        #region box event handle

        /// <summary>
        /// Once boot finishes, each held goods gets its local number from the production service's
        /// count for that item ID.
        /// </summary>
        private void OnBootFinishHandler()
        {
            foreach (var goods in goodsList)
            {
                int count = mProductionService.CountProductLocalNumber(goods.ItemID);
                goods.UpdateLocalNumber(count);
            }
        }

        #endregion

        #region goods event handle

        private void OnPushGoodsAlterDTO(GoodsAlterDTO dto)
        {
            // Converts the push into a signed delta. For example, positive false with alterNum 3
            // gives -3.
            long num = dto.positive ? dto.alterNum : -dto.alterNum;
            UpdateGoods(dto.itemID, num);
            // Fires after the counts change, so listeners read the updated inventory.
            mPEG.onGoodsChanged.Trigger(this, dto.itemID);
        }

        #endregion
        #region 
        private IEnumerator<Yieldable> DoComposeGoods(int itemID, int num)
        {
            ServerResult result = prs.Compose(itemID, num);
            yield return result;
            if (result.Succeed)
            {
            }
        }

        private IEnumerator<Yieldable> DoUseGoods(int itemID, int num, GoodsUseType useType)
        {
            // The use type is sent as its int value. On success, a localized floating message is
            // shown.
            ServerResult result = prs.UseGoods(itemID, num, (int)useType);
            yield return result;
            if (result.Succeed)
            {
                mFS.Float("SHOP_GOODS_BUY_SUCCESS_INFO".GetLan());
            }
        }

        private IEnumerator<Yieldable> DoDecomposeGoods(IList<Goods> goodsList)
        {
            DecomposeGoodsListDTO dto = new DecomposeGoodsListDTO();
            dto.goodsList = new List<DecomposeGoodsDTO>();
            foreach (var goods in goodsList)
            {
                DecomposeGoodsDTO tempDto = new DecomposeGoodsDTO();
                tempDto.itemID = goods.ItemID;
                tempDto.id = goods.ID;
                // Each listed goods is decomposed in full: its whole Number, cast from long to
                // int.
                tempDto.number = (int)goods.Number;
                dto.goodsList.Add(tempDto);
            }
            ServerResult result = prs.Decompose(dto);
            yield return result;
            if (result.Succeed)
            { 
            }
        }
        #endregion

        #region FuncPromptProvider Implement
        int FuncPromptProvider.GetFuncPromptValue(FuncPromptType type)
        {
            // For CHIP_COMPOSE the value is 1 when at least one equip chip can be composed,
            // otherwise 0.
            if (FuncPromptType.CHIP_COMPOSE == type)
            {
                long packagesChipNum = 0;
                IList<Goods> goodsList = GetGoodsList(GoodsType.MULT_EQUIP_CHIP);
                if (goodsList.Count > 0)
                {
                    // Only the first MULT_EQUIP_CHIP entry (lowest Height) counts as the pool of
                    // multi-chips.
                    packagesChipNum = goodsList[0].Number;
                }

                goodsList = GetGoodsList(GoodsType.EQUIP_CHIP);
                foreach (Goods goods in goodsList)
                {
                    // Multi-chips convert at EquipChipConversion each. For example, Number 4, pool
                    // 10 and conversion 5 give 4 + 2 = 6, which meets a ComposeNeedNum of 6, so
                    // the result is 1.
                    if (goods.Number + (packagesChipNum / goods.Model.EquipChipConversion) >= goods.ComposeNeedNum)
                    {
                        return 1;
                    }
                }


                return 0;
            }
            else
            {
                // Every other prompt type, including BACKPACK, gets the number of PACKAGES-tab
                // goods whose Showed flag is set.
                int numerator = 0;
                GetGoodsList(GoodsSpaceType.PACKAGES)
                    .ForEach(delegate (Goods goods)
                    {
                        if (goods.Showed)
                        {
                            numerator++;
                        }
                    });
                return numerator;
            }
        }

        #endregion

    }
}
