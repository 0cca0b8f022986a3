using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class MissionTests
    {
        private readonly GameAtHome mGame;

        public MissionTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void MissionOpensFromHome()
        {
            Player.Commands.Run("click MissionEntry");
            int id = mGame.WaitEntered("MISSION");
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }
    }
}
