using Assets.Src.SG.M.MTimeAward;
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
            Assert.False(timeAward.OnlineAwardEnd);
            BootedGame.StepUntil(() => timeAward.OnlineAward.TimeTrigger.Completed, "the online award's time up");

            HomeActivityEntries.ShowVertical(mGame);
            HomeActivityEntries.Click("OnlineAwardEntry");
            int id = mGame.WaitEntered("TIME_AWARD");
            Assert.Contains("\"Timeaward title 1\"", Commands.Tree());
            Assert.StartsWith("clicked", Commands.Run("click GainBtn"));
            mGame.WaitFloat("领取成功");
            mGame.WaitClosed(id);
            HomeActivityEntries.WaitHome();
        }
    }
}
