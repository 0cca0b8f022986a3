using Assets.Src.SG.System;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class CapitalWarTests
    {
        private readonly GameAtHome mGame;

        public CapitalWarTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void CapitalWarDoesNotOpenForAPlayerWithoutLegion()
        {
            mGame.Opened.Remove("CAPITAL_WAR");
            Assert.Equal(-1, mGame.Get<SGViewFacade>().OpenCapitalWar());
            mGame.WaitClosed(mGame.WaitFloat("LEGION_NOT_JOIN".GetLan()));
            Assert.False(mGame.Opened.ContainsKey("CAPITAL_WAR"));
        }
    }
}
