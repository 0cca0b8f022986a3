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

        [Fact]
        public void TheServersDailyLoginMakesHomeShowItsEntryWhichOpensTheView()
        {
            DailyLoginService dailyLogin = mGame.Get<DailyLoginService>();
            Assert.True(dailyLogin.Appear);
            Assert.False(dailyLogin.CanGain);
            HomeActivityEntries.ShowVertical(mGame);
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
