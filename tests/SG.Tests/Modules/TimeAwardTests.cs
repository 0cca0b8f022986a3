/*
 * Drives HOME's online award from start to finish on the shared Home fixture. It waits for the
 * award's time trigger, opens TIME_AWARD from HOME's vertical entry and clicks GainBtn, then
 * checks the silver paid and the next award's countdown.
 */
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MTimeAward;
using Assets.Src.SG.Server.Enum;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class TimeAwardTests
    {
        private readonly GameAtHome mGame;

        public TimeAwardTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void HomesOnlineAwardEntryOpensTheAwardWhichIsGainedOnceItsTimeIsUp()
        {
            TimeAwardService timeAward = mGame.Get<TimeAwardService>();
            // Precondition: earlier tests on the shared fixture must not have ended the online
            // awards, or no award would be waiting.
            Assert.False(timeAward.OnlineAwardEnd);
            // Waiting on the trigger first means GainBtn is clicked only once the award can be
            // gained.
            BootedGame.StepUntil(() => timeAward.OnlineAward.TimeTrigger.Completed, "the online award's time up");

            HomeActivityEntries.ShowVertical(mGame);
            HomeActivityEntries.Click("OnlineAwardEntry");
            int id = mGame.WaitEntered("TIME_AWARD");
            Assert.Contains("\"Timeaward title 1\"", Commands.Tree());
            ResourcesService res = mGame.Get<ResourcesService>();
            // Silver is read before the click so that the award's 500 can be checked as a
            // difference.
            long silver = res.GetResourceNum(ResourcesType.SILVER);
            Assert.StartsWith("clicked", Commands.Run("click GainBtn"));
            mGame.WaitFloat("领取成功");
            mGame.WaitClosed(id);
            HomeActivityEntries.WaitHome();
            // TAI$online_1's 500 silver paid; HOME's entry counts down to the next award, TAI$online_2
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.SILVER) == silver + 500
                && timeAward.OnlineAward.Model.ItemID == 1141000002, "the next online award");
            // The trigger now belongs to the next award, so it starts uncompleted again.
            Assert.False(timeAward.OnlineAward.TimeTrigger.Completed);
            // its minute counted down on HOME's entry (it showed "00m00s" once the stand-in gave it three seconds)
            BootedGame.StepUntil(() => Commands.Tree().Contains("\"00m58s\""), "HOME's entry counting down the next award");
        }
    }
}
