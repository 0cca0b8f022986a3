using SG.Tests.Common;
using Assets.Src.SG.M.MDailyLogin;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class DailyLoginTests
    {
        private readonly GameAtHome mGame;

        public DailyLoginTests(GameAtHome game)
        {
            mGame = game;
        }

        // The day's login award popped up on entering and GameAtHome took it by GainBtn (the server's award
        // list came back); HOME's entry opens the view again, with no award left: CloseBtn instead of GainBtn.
        [Fact]
        public void TheLoginAwardTakenOnEnteringLeavesHomesEntryOpeningTheViewToClose()
        {
            DailyLoginService dailyLogin = mGame.Get<DailyLoginService>();
            Assert.True(dailyLogin.Appear);
            Assert.False(dailyLogin.CanGain);
            Assert.True(dailyLogin.HasAward(Assets.Src.SG.Server.Enum.LoginAwardType.AWARD_1));
            HomeActivityEntries.ShowVertical(mGame);
            mGame.Opened.Remove("DAILY_LOGIN");
            HomeActivityEntries.Click("DailyLoginEntry");
            int id = mGame.WaitEntered("DAILY_LOGIN");
            Assert.True(mGame.Views.CheckViewActive(id));
            // no login award times: no GainBtn, CloseBtn instead
            Assert.Null(Player.Commands.FindActive("DailyLoginPanel/GainBtn"));
            Assert.NotNull(Player.Commands.FindActive("DailyLoginPanel/CloseBtn"));
            mGame.Views.CloseView(id);
            BootedGame.StepUntil(() => !mGame.Views.CheckViewActive(id), "DAILY_LOGIN closed");
        }
    }
}
