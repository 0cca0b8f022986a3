/*
 * Taps the one imperial award the server lists in the city, then waits in turn for the success
 * float, the award-change event, an empty award list and the gold the award adds.
 */
using Assets.Src.SG.M.MImperialAward;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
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
            // a tap on the award in the city (WORLD's ImperialAwardItem) gains it
            ImperialAwardService awards = mGame.Get<ImperialAwardService>();
            Assert.Single(awards.Awards);
            ResourcesService res = mGame.Get<ResourcesService>();
            // The gold before the tap, the base for the later check that it rose by 20.
            long gold = res.GetResourceNum(ResourcesType.GOLD);
            bool changed = false;
            // Registered before the tap, so a change event raised right after it is not missed.
            mGame.Get<ImperialAwardEventGroup>().onImperialAwardChanged.AddHandler(() => changed = true, 0, true);
            Assert.StartsWith("clicked", Player.Commands.Run("click ImperialAwardPanel/ItemTemplate/ImperialAwardItem"));
            mGame.WaitFloat("领取成功");
            // Waiting for the event before checking the list means the list is read only after it
            // has been updated.
            BootedGame.StepUntil(() => changed, "the imperial awards changed");
            Assert.Empty(awards.Awards);
            // IMA$award_1's 20 gold
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.GOLD) == gold + 20, "the award's gold");
        }
    }
}
