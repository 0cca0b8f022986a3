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
            Player.Commands.Run("click PackagesEntry");
            int id = mGame.WaitEntered("PACKAGES");
            Assert.Contains("Title [active] \"Packages title\"", Player.Commands.Tree());
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }
    }
}
