using Assets.Src.Core.Common;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MTreasure;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class TreasureTests
    {
        private readonly GameAtHome mGame;

        public TreasureTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void TheTreasureEntryOfHomeOpensTheNormalHunt()
        {
            HomeActivityEntries.ShowVertical(mGame);
            mGame.Opened.Remove("TREASURE");
            HomeActivityEntries.Click("TreasureEntry");
            int id = mGame.WaitEntered("TREASURE");
            Assert.Equal("TREASURE_VIEW_NORMAL_HUNT_DESC".GetLan(), GameObject.Find("TotalDesc").GetComponent<UnityEngine.UI.Text>().text);
            mGame.Views.CloseView(id);
            HomeActivityEntries.WaitHome();
        }

        // A hunt as a player with no free hunt runs it: the one-hunt button offers to buy the ten hunt tokens it lacks
        // (two gold each), a box then spends them on one hunt and shows what it gave.
        [Fact]
        public void ABoxHuntsForTheTokensTheOneHuntButtonBuys()
        {
            mGame.Opened.Remove("TREASURE");
            mGame.Get<SGViewFacade>().OpenTreasure(0);
            int id = mGame.WaitEntered("TREASURE");
            long gold = mGame.Get<ResourcesService>().GetResourceNum(ResourcesType.GOLD);
            int confirm = mGame.Click("BuyTimeBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Player.Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            BootedGame.StepUntil(() => mGame.Get<PackagesService>().GetGoodsNum("GOO$hunt_token") == 10, "the tokens bought");
            Assert.Equal(gold - 20, mGame.Get<ResourcesService>().GetResourceNum(ResourcesType.GOLD));
            // a box of the list, as the player taps it
            Assert.StartsWith("clicked", Player.Commands.Run("click BoxList/TreasureBox"));
            BootedGame.StepUntil(() => Player.Commands.FindActive("AwardPanel/ConfirmAwardBtn") != null, "the award shown");
            BootedGame.StepUntil(() => mGame.Get<PackagesService>().GetGoodsNum("GOO$hunt_token") == 0, "the tokens spent");
            Assert.StartsWith("clicked", Player.Commands.Run("click AwardPanel/ConfirmAwardBtn"));
            BootedGame.StepUntil(() => Player.Commands.FindActive("TreasurePanel/AwardPanel") == null, "the award put away");
            mGame.CloseBackHome(id);
        }

        // NineTimeBtn hunts TREASURE_VIEW_MAX_HUNT_NUM times, a box each of the TREASURE_VIEW_MAX_AWARD_NUM: the tokens
        // it lacks bought (confirmed), each box shows its own hunt's award, one after another, and then
        // NineTimeConfirmAwardBtn puts them away.
        [Fact]
        public void NineHuntsShowTheirNineAwards()
        {
            TreasureService treasure = mGame.Get<TreasureService>();
            mGame.Opened.Remove("TREASURE");
            mGame.Get<SGViewFacade>().OpenTreasure(0);
            int id = mGame.WaitEntered("TREASURE");
            int confirm = mGame.Click("NineTimeBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Player.Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            BootedGame.StepUntil(() => Player.Commands.FindActive("TreasurePanel/NineTimeConfirmBtn") != null, "the nine awards shown");
            Assert.Equal(9, treasure.GainAwardList.Count);
            for (int i = 0; i < 9; i++)
            {
                string box = "BoxList/TreasureBox#" + (i + 2) + "/Award/";
                Assert.Contains(treasure.GainAwardList[i].Model.Name, Player.Commands.FindActive(box + "NameText").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Contains(">" + treasure.GainAwardList[i].Num + "<", Player.Commands.FindActive(box + "Grid/RightText").GetComponent<UnityEngine.UI.Text>().text);
            }
            Assert.StartsWith("clicked", Player.Commands.Run("click NineTimeConfirmAwardBtn"));
            BootedGame.StepUntil(() => Player.Commands.FindActive("TreasurePanel/NineTimeConfirmBtn") == null, "the awards put away");
            mGame.CloseBackHome(id);
        }
    }
}
