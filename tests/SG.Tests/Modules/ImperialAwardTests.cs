using Assets.Src.SG.M.MImperialAward;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ImperialAwardTests
    {
        private readonly GameAtHome mGame;

        public ImperialAwardTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void TheServersImperialAwardIsGainedAndLeavesTheList()
        {
            // the main city's ImperialAwardItem hands its award to WorldPresenter.GainImperialAward, which calls this
            ImperialAwardService awards = mGame.Get<ImperialAwardService>();
            Assert.Single(awards.Awards);
            bool changed = false;
            mGame.Get<ImperialAwardEventGroup>().onImperialAwardChanged.AddHandler(() => changed = true, 0, true);
            awards.GainAward(awards.Awards[0].ItemID);
            mGame.WaitFloat("领取成功");
            BootedGame.StepUntil(() => changed, "the imperial awards changed");
            Assert.Empty(awards.Awards);
        }
    }
}
