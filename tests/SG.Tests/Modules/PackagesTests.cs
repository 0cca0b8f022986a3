using Assets.Src.Core.Common;
using Assets.Src.SG.M.MGeneral;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPackages.View;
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
    }
}
