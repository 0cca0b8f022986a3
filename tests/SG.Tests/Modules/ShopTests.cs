using System.Collections.Generic;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Worker;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ShopTests
    {
        private readonly GameAtHome mGame;

        public ShopTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void ShopOpensFromHome()
        {
            mGame.Opened.Remove("SHOP"); // not the SHOP another test opened
            Player.Commands.Run("click ShopEntry");
            int id = mGame.WaitEntered("SHOP");
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }

        // A shop goods' BuyBtn opens SHOP_GOODS_BUY for it (ShopPresenter.BuyGoods: SHOP itself stops loading on its
        // placeholder prefab's empty tabContent); its BuyBtn buys one for gold: the gold, the goods in the packages and
        // what the shop has left change by what the server pushed.
        [Fact]
        public void BuyingAShopGoodsPaysItsPriceInGold()
        {
            ShopService shop = mGame.Get<ShopService>();
            // the start's shop info is read on the ASSISTANT worker in one go: once it began, a later job there follows it
            BootedGame.StepUntil(() => shop.HasShopGoodsList(ShopType.NORMAL), "the normal shop");
            Job after = JobCenter.Ins.RunJob(Nothing(), "ASSISTANT");
            BootedGame.StepUntil(() => after.Finished, "the normal shop read");
            ShopGoods stone = shop.GetShopGoodsListByTabType(ShopType.NORMAL, ShopTabType.GROW_UP)[0];
            ResourcesService resources = mGame.Get<ResourcesService>();
            PackagesService packages = mGame.Get<PackagesService>();
            long gold = resources.GetResourceNum(ResourcesType.GOLD);
            long stones = packages.GetGoodsNum(stone.GoodsModel.ItemID);
            int left = stone.Number;

            mGame.Opened.Remove("SHOP_GOODS_BUY");
            mGame.Get<SGViewFacade>().OpenShopBuy(ShopType.NORMAL, stone);
            int id = mGame.WaitEntered("SHOP_GOODS_BUY");
            Player.Commands.Run("click BuyBtn");
            mGame.WaitClosed(id);

            BootedGame.StepUntil(() => packages.GetGoodsNum(stone.GoodsModel.ItemID) == stones + 1, "the goods bought");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.GOLD) == gold - stone.Price, "the gold paid");
            BootedGame.StepUntil(() => shop.GetShopGoods(ShopType.NORMAL, stone.ItemID).Number == left - 1, "one fewer left");
        }

        // A goods' icon (its row's ItemGrid) opens COMMON_TIPS on it; a buy past what one player may buy (the general card: one)
        // is refused with its TryToDoFailDTO, and the float says why.
        [Fact]
        public void TheIconShowsTipsAndABuyPastTheLimitIsRefused()
        {
            ShopService shop = mGame.Get<ShopService>();
            BootedGame.StepUntil(() => shop.HasShopGoodsList(ShopType.NORMAL), "the normal shop");
            Job after = JobCenter.Ins.RunJob(Nothing(), "ASSISTANT");
            BootedGame.StepUntil(() => after.Finished, "the normal shop read");
            mGame.Opened.Remove("SHOP");
            mGame.Get<SGViewFacade>().OpenShop((int)ShopTabType.GROW_UP); // as its tab's click selects it
            int id = mGame.WaitEntered("SHOP");
            BootedGame.StepUntil(() => Player.Commands.FindActive("ItemTemplate/ItemGrid") != null, "the goods listed");
            int tips = mGame.Click("ItemTemplate/ItemGrid", "COMMON_TIPS");
            mGame.CloseBackHome(tips, id);

            ShopGoods card = shop.GetShopGoodsListByTabType(ShopType.NORMAL, ShopTabType.SPECIAL)[0];
            for (int i = 0; i < 2; i++)
            {
                mGame.Opened.Remove("SHOP_GOODS_BUY");
                mGame.Get<SGViewFacade>().OpenShopBuy(ShopType.NORMAL, card);
                int buy = mGame.WaitEntered("SHOP_GOODS_BUY");
                Player.Commands.Run("click BuyBtn");
                if (i == 0)
                {
                    BootedGame.StepUntil(() => shop.GetShopGoods(ShopType.NORMAL, card.ItemID).Number == 0, "none left");
                }
                mGame.Close(buy);
            }
            mGame.WaitFloat("可用数量不足");
            // the card bought is used again, so that the packages hold the starting one only
            PackagesService packages = mGame.Get<PackagesService>();
            packages.UseGoods(card.GoodsModel.ItemID, 1);
            BootedGame.StepUntil(() => packages.GetGoodsNum(card.GoodsModel.ItemID) == 1, "the card bought used");
            Engine.Step(30);
        }

        private static IEnumerator<Yieldable> Nothing()
        {
            yield break;
        }
    }
}
