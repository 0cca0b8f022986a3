using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class GainTests
    {
        private readonly GameAtHome mGame;

        public GainTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void GainOpensFromHomeAndItsButtonsOpenVipAndResources()
        {
            Player.Commands.Run("click GainEntry");
            int gain = mGame.WaitEntered("GAIN");
            // a row for each gain model (GAI$city_protected), not in use
            Assert.Contains("\"免战期间城池不受攻击\"", Player.Commands.Tree());
            mGame.Opened.Remove("VIP");
            Player.Commands.Run("click VIPBtn");
            int vip = mGame.WaitEntered("VIP");
            mGame.Views.CloseView(vip);
            Engine.Step(30);
            mGame.Opened.Remove("WAREHOUSE_RESERVE");
            Player.Commands.Run("click ResBtn");
            int res = mGame.WaitEntered("WAREHOUSE_RESERVE");
            mGame.Views.CloseView(res);
            mGame.Views.CloseView(gain);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(gain));
        }
    }
}
