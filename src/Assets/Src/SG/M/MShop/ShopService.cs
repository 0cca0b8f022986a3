/*
 * Keeps a local copy of shop listings for each shop type and sends buy requests to the remote shop
 * service, reporting results through shop events. Start hooks the boot-finish event, which loads
 * the NORMAL shop; other shop types load only when GetShopInfos asks for them. Each load rebuilds
 * the goods list of every shop in the response and fills a second index keyed by (shop type, goods
 * item id), which the price and cart helpers read. Buy and cart requests run as jobs, and the
 * local copy and listeners change only after the server reports success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FF.Common.Stream;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using static Assets.Src.SG.System.ServerService;

namespace Assets.Src.SG.M.MShop
{
	internal class ShopService : MCommon.Base.BasicService
	{
		[Inject(false)] 
		private ItemService mItemService;

		[Inject(false)] 
		private SystemEventGroup mSystemEventGroup;

		[Inject(false)] 
		private ShopRemoteService mSRE;

		[Inject(false)] 
		private ShopEventGroup mSEG;

		[Inject(false)] 
		private FloatService mFS;

		/**
		 * <商店类型,商品列表>
		 * 
		 */
		private Dictionary<ShopType, List<ShopGoods>> shopGoodsMap;

		/**
		 * <(商店类型,商品Key),商品信息>
		 * 
		 */
		private Dictionary<UnionKey<ShopType,int>, ShopGoods> goodsIDShopGoodsDic;

		/// <summary>
		/// True only after a fetch has returned this shop type; GetShopGoodsList and the other
		/// indexer-based lookups throw KeyNotFoundException for a type that has not been loaded.
		/// </summary>
		public bool HasShopGoodsList(ShopType type)
		{
			return this.shopGoodsMap.ContainsKey(type);
		}

		public List<ShopGoods> GetShopGoodsList(ShopType type)
		{
			return shopGoodsMap[type];
		}

		/// <summary>
		/// Matches on the ItemID of the shop goods entry itself, not the goods item id that
		/// GetShopGoodsByGoodsID uses.
		/// </summary>
		public ShopGoods GetShopGoods(ShopType type, int shopGoodsItemID)
		{
			return shopGoodsMap[type].Stream().Filter(shopGoods => shopGoods.ItemID == shopGoodsItemID).GetFirst().Value;
		}

		/// <summary>
		/// Adds price × shortfall over unsatisfied demands, always pricing from the NORMAL shop;
		/// e.g. price 20, ExpectValue 5, CurrValue 2 gives 20 × 3 = 60.
		/// </summary>
		public long GetTotalPrice(IList<DemandResult> demandResults)
		{
			return demandResults.Stream().Filter(i => !i.Satisfied).Map(i =>
			{
				var shopGoods = GetShopGoodsByGoodsID(ShopType.NORMAL, i.Model.ItemID);
				return shopGoods.Price*(i.ExpectValue - i.CurrValue);
			}).Sum();
		}

		/// <summary>
		/// The key uses the goods model ItemID, the same key that DoGetShopInfos writes into
		/// goodsIDShopGoodsDic.
		/// </summary>
		public ShopGoods GetShopGoodsByGoodsID(ShopType type, int goodsItemID)
		{
			return goodsIDShopGoodsDic[UnionKey<ShopType, int>.Create(type, goodsItemID)];
		}

		public IList<ShopGoods> GetShopGoodsListByTabType(ShopType type, ShopTabType tabType)
		{
			return shopGoodsMap[type].Stream().Filter(shopGoods => shopGoods.ShopTabType == tabType).ToList();
		}

		protected override IEnumerator<Yieldable> Start()
		{
			// Both dictionaries are created here, before the boot handler below can fill them.
			this.shopGoodsMap = new Dictionary<ShopType, List<ShopGoods>>();
			this.goodsIDShopGoodsDic = new Dictionary<UnionKey<ShopType, int>, ShopGoods>();
			mSystemEventGroup.onBootFinish.AddHandler(() => this.GetNormalShopInfo(), 0, true);
			yield break;
		}

		protected override void Stop()
		{
		}

		public void AutoBuyGoods(string alias,int num)
		{
			JobCenter.Ins.RunJob(DoAutoBuyGoods(alias, num));
		}

		public void BuyShopGoods(ShopType shopType, long shopGoodsID, int num = 1)
		{
			JobCenter.Ins.RunJob(DoBuyShopGoods(shopType, shopGoodsID, num));
		}

		/// <summary>
		/// Each unsatisfied demand becomes one cart line for its shortfall, ExpectValue -
		/// CurrValue. The goods are looked up in the NORMAL shop whatever shopType is, and the cart
		/// line carries the shop goods ItemID.
		/// </summary>
		public void ShoppingCar(ShopType shopType, IList<DemandResult> demandResults)
		{
			var dto = new ShoppingCarDTO();
			dto.buyList = new List<BuyItemDTO>();
			foreach(var item in demandResults)
			{
				if (!item.Satisfied)
				{
					var shopGoods = GetShopGoodsByGoodsID(ShopType.NORMAL, item.Model.ItemID);
					var buyItem = new BuyItemDTO();
					buyItem.itemID = shopGoods.ItemID;
					buyItem.num = item.ExpectValue - item.CurrValue;
					dto.buyList.Add(buyItem);
				}
			}
			ShoppingCar(shopType,dto);
		}

		public void ShoppingCar(ShopType shopType, ShoppingCarDTO dto)
		{
			JobCenter.Ins.RunJob(DoShoppingCar(shopType,dto));
		}

		public void GetShopInfos(params ShopType[] types)
		{
			// NORMAL is removed because it loads at boot; if nothing is left, no job starts.
			var typesStream=types.Stream().Filter(type=>type!=ShopType.NORMAL);
			if (typesStream.Count() > 0)
			{
				JobCenter.Ins.RunJob(DoGetShopInfos(typesStream));
			}
		}

		private void GetNormalShopInfo()
		{
			JobCenter.Ins.RunJob(DoGetShopInfos(Stream<ShopType>.Of(new[]
			{
				ShopType.NORMAL
			})));
		}

		/// <summary>
		/// Triggers onShopGoodsBuyed on success, but unlike DoBuyShopGoods it leaves the cached
		/// Number values unchanged.
		/// </summary>
		private IEnumerator<Yieldable> DoShoppingCar(ShopType shopType, ShoppingCarDTO dto)
		{
			var result = mSRE.ShoppingCar((int)shopType, dto);
			yield return result;
			if (result.Succeed)
			{
				mSEG.onShopGoodsBuyed.Trigger(this);
			}
		}

		private IEnumerator<Yieldable> DoGetShopInfos(Stream<ShopType> typesStream)
		{
    		// Every exit after this point passes through Jobs.TransferEnd, which pairs with this
    		// Transfer.
    		yield return Jobs.Transfer("ASSISTANT");
			var types = typesStream.Map(type => (int)type).ToList().ToString(",");
			var result = mSRE.GetShopInfos(types);
			yield return result;

			if (!result.Succeed)
			{
				yield return Jobs.TransferEnd();
				yield break;
			}

			var dto = result.Response.GetBody<ShopListDTO>();
			foreach (var shopDTO in dto.shopList)
			{
				var type = (ShopType)shopDTO.shopType;
				List<ShopGoods> goodsList;
				// An existing list is cleared and refilled in place, so a list reference already
				// handed out by GetShopGoodsList sees the new contents.
				if (this.shopGoodsMap.ContainsKey(type))
				{
					goodsList = this.shopGoodsMap[type];
					goodsList.Clear();
				} else
				{
					goodsList = new List<ShopGoods>();
					this.shopGoodsMap[type] = goodsList;
				}
				foreach (var goodsDTO in shopDTO.goodsList)
				{
					// The DTO item id gives the shop goods model; the goods model is then found
					// through that model's GoodsModelAlias.
					var shopGoodsModel = mItemService.GetItemModel<ShopGoodsModel>(goodsDTO.itemID);
					var shopGoods = new ShopGoods(shopGoodsModel, goodsDTO.id);
					shopGoods.Number = goodsDTO.number;
					shopGoods.Discount = goodsDTO.discount;
					shopGoods.Price = goodsDTO.price;
					var id = mItemService.AliasToItemID(shopGoods.GoodsModelAlias);
					shopGoods.GoodsModel = mItemService.GetItemModel<GoodsModel >(id);
					goodsList.Add(shopGoods);
					// Only keys present in this response are written; index entries for goods no
					// longer listed stay in place.
					this.goodsIDShopGoodsDic[UnionKey<ShopType, int>.Create(type, shopGoods.GoodsModel.ItemID)] = shopGoods;
				}
				// Sorts by ascending ShowWeight; see Compare.
				goodsList.Sort(Compare);
			}
			yield return Jobs.TransferEnd();
			// onShopChanged fires only after a successful fetch, once every returned shop list has
			// been rebuilt.
			mSEG.onShopChanged.Trigger(this);
		}

		/// <summary>
		/// Subtraction gives ascending order; e.g. weights 3 and 10 give -7, so a comes first.
		/// </summary>
		private int Compare(ShopGoods a, ShopGoods b)
		{
			return a.ShowWeight - b.ShowWeight;
		}

		/// <summary>
		/// On success, subtracts num from Number on each cached entry with the bought ID (e.g. 10
		/// left, buy 3 leaves 7), then notifies listeners. Throws if shopType was never loaded.
		/// </summary>
		private IEnumerator<Yieldable> DoBuyShopGoods(ShopType shopType, long shopGoodsID, int num)
		{
			var result = mSRE.BuyGoods((int)shopType, shopGoodsID, num);
			yield return result;
			if (result.Succeed)
			{
				var goodsList = shopGoodsMap[shopType];
				foreach (var item in goodsList)
				{
					if (item.ID == shopGoodsID)
					{
						item.Number -= num;
                    }
				}
				mSEG.onShopGoodsBuyed.Trigger(this);
			}
		}

		/// <summary>
		/// The alias is converted to an item id for the request; on success a localized float
		/// message is shown and onAutoBuyGoodsSucc receives the alias.
		/// </summary>
		private IEnumerator<Yieldable> DoAutoBuyGoods(string alias,int num)
		{
			var result = mSRE.AutoBuyGoods(mItemService.AliasToItemID(alias),num);
			yield return result;
			if (result.Succeed)
			{
				mFS.Float("SHOP_GOODS_BUY_SUCCESS_INFO".GetLan());
				mSEG.onAutoBuyGoodsSucc.Trigger(alias);
			}
		}
	}
}
