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

        // A player in a legion opens the capital war (one without is refused: LegionTests.InLegion, which runs while the
        // fixture's player has no legion yet).
        [Fact]
        public void CapitalWarOpensForAPlayerInALegion()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            mGame.Opened.Remove("CAPITAL_WAR");
            int id = mGame.Get<SGViewFacade>().OpenCapitalWar();
            Assert.NotEqual(-1, id);
            mGame.WaitEntered("CAPITAL_WAR");
            mGame.CloseBackHome(id);
        }
    }
}
