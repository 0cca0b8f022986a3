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
            Player.Commands.Run("click ShopEntry");
            int id = mGame.WaitEntered("SHOP");
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }
    }
}
