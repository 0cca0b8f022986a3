using Assets.Src.SG.M.MGrandCouncil;
using Assets.Src.SG.M.MGrandCouncil.Domain;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class GrandCouncilTests
    {
        private readonly GameAtHome mGame;

        public GrandCouncilTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void GrandCouncilListsTheEntriesOpenOnlyFromTheirLevel()
        {
            Player.Commands.Run("click GrandCouncilEntry");
            int id = mGame.WaitEntered("GRAND_COUNCIL");
            GrandCouncilService service = mGame.Get<GrandCouncilService>();
            Assert.True(service.IsOpen(GrandCouncilEntryType.CAMPAIGN));
            Assert.False(service.IsOpen(GrandCouncilEntryType.GENERAL));
            string tree = Player.Commands.Tree();
            Assert.Contains("NameText [active] \"战役\"", tree);
            Assert.Contains("DemandText [active] \"10级开启\"", tree);
            Assert.Contains("DemandText [active] \"20级开启\"", tree);
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }
    }
}
