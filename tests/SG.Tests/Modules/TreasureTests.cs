using Assets.Src.Core.Common;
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
            HomeActivityEntries.Click("TreasureEntry");
            int id = mGame.WaitEntered("TREASURE");
            Assert.Equal("TREASURE_VIEW_NORMAL_HUNT_DESC".GetLan(), GameObject.Find("TotalDesc").GetComponent<UnityEngine.UI.Text>().text);
            mGame.Views.CloseView(id);
            HomeActivityEntries.WaitHome();
        }
    }
}
