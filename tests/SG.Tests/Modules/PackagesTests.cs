using Assets.Src.Core.Common;
using Assets.Src.SG.M.MGeneral;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPackages.View;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class PackagesTests
    {
        private readonly GameAtHome mGame;

        public PackagesTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void PackagesOpensFromHome()
        {
            mGame.Opened.Remove("PACKAGES");
            Player.Commands.Run("click PackagesEntry");
            int id = mGame.WaitEntered("PACKAGES");
            Assert.Contains("Title [active] \"Packages title\"", Player.Commands.Tree());
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }

        // A goods' use button in PACKAGES (PackagesPresenter.UseGoods, what the list item's OperationBtn calls) uses the
        // player's only general card at once: the card is used up and its general joins the player's generals (listed,
        // so employed).
        [Fact]
        public void UsingAGeneralCardGivesItsGeneral()
        {
            PackagesService packages = mGame.Get<PackagesService>();
            GeneralService generals = mGame.Get<GeneralService>();
            Goods card = packages.GetGoodsList(GoodsType.GENERAL_CARD)[0];
            Assert.Equal(1, card.Number);

            int id = mGame.Click("PackagesEntry", "PACKAGES");
            mGame.ViewDataOf<PackagesPresenter>(id).UseGoods(card.ItemID);
            mGame.WaitFloat("SHOP_GOODS_BUY_SUCCESS_INFO".GetLan());
            BootedGame.StepUntil(() => !packages.HasGoods(card.ItemID), "the card used up");
            int general = mGame.Get<ItemService>().AliasToItemID("GEN$general_3");
            BootedGame.StepUntil(() => generals.GetGenerals().MatchAny(g => g.ID == general), "the general got");
            mGame.CloseBackHome(id);
        }

        // Goods held more than once (two resource packs SGO$iron_1000 bought in SHOP, its first row) open GOODS_USED from
        // their PACKAGES row; its UseBtn uses all held (its bar starts there): 2000 iron.
        [Fact]
        public void GoodsHeldTwiceAreUsedThroughGoodsUsed()
        {
            mGame.WaitNormalShop();
            PackagesService packages = mGame.Get<PackagesService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            int pack = mGame.Get<ItemService>().AliasToItemID("GOO$iron_1000");
            int shop = mGame.Click("ShopEntry", "SHOP");
            for (int i = 1; i <= 2; i++)
            {
                int buy = mGame.Click("ItemTemplate/BuyBtn#1", "SHOP_GOODS_BUY");
                Player.Commands.Run("click ShopGoodsBuyPanel/BuyBtn");
                mGame.WaitClosed(buy);
                BootedGame.StepUntil(() => packages.GetGoodsNum(pack) == i, "a pack bought");
            }
            mGame.CloseBackHome(shop);

            long iron = resources.GetResourceNum(ResourcesType.IRON);
            int id = mGame.Click("PackagesEntry", "PACKAGES");
            // the packs' row: its OperationBtn, as the tree numbers it
            System.Text.RegularExpressions.Match row = null;
            BootedGame.StepUntil(() => (row = System.Text.RegularExpressions.Regex.Match(Player.Commands.Tree(),
                "铁矿包</color>\"[^\n]*\n(?:[^\n]*\n){0,3}?\\s*OperationBtn \\[active\\] (#\\d+)")).Success, "the packs listed");
            int used = mGame.Click("OperationBtn" + row.Groups[1].Value, "GOODS_USED");
            Assert.Contains("NameText [active] \"铁矿包\"", Player.Commands.Tree());
            Player.Commands.Run("click GoodsUsedPanel/UseBtn");
            mGame.WaitClosed(used);
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.IRON) == iron + 2000, "the packs used");
            Assert.False(packages.HasGoods(pack));
            mGame.CloseBackHome(id);
        }
    }
}
