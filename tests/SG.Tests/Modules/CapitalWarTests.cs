using Assets.Src.SG.M.MCapitalWar.View;
using Assets.Src.SG.System;
using SG.Tests.Common;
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
            // a row per capital of the world, each held by its NPC lord (all its shares), so none to apply for
            CapitalWarViewData vd = mGame.ViewDataOf<CapitalWarViewData>(id);
            BootedGame.StepUntil(() => vd.CapitalItems.Count == 4, "the capitals' rows");
            CapitalItemViewData luoyang = vd.CapitalItems.DataList[0];
            Assert.Equal("洛阳", (string)luoyang.Name);
            Assert.Equal("Capital war occupy info: <color=#FF0000FF>西凉军100%</color>", (string)luoyang.OccupyText);
            Assert.False(luoyang.ShowOperationBtn.Value);
            mGame.CloseBackHome(id);
        }
    }
}
