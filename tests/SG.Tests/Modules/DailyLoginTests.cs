using SG.Tests.Common;
using Assets.Src.SG.M.MDailyLogin;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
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

        // The day's first entry gives a login award time; its gain pays LAW$award_1_1, _2_1, _3_1: 1000 silver, 1000
        // food, 10 gold; a second gain is refused.
        [Fact]
        public void TheLoginAwardPaysItsModelsResources()
        {
            GameServer.Session peer = mGame.Peer("login-award", "登录者");
            mGame.Ask(peer, Assets.Src.SG.Server.Service.PlayerRemoteService.P_LoadGame);
            GameServer.PlayerRecord p = peer.Player;
            long silver = p.Resources[(int)ResourcesType.SILVER], food = p.Resources[(int)ResourcesType.FOOD], gold = p.Resources[(int)ResourcesType.GOLD];
            Assert.Equal(0, mGame.Ask(peer, DailyLoginRemoteService.P_GainAward).ResultCode);
            Assert.Equal(silver + 1000, p.Resources[(int)ResourcesType.SILVER]);
            Assert.Equal(food + 1000, p.Resources[(int)ResourcesType.FOOD]);
            Assert.Equal(gold + 10, p.Resources[(int)ResourcesType.GOLD]);
            Assert.Contains(peer.Pushes, o => o is ResourcesAlterDTO && ((ResourcesAlterDTO)o).resType == (int)ResourcesType.GOLD);
            Assert.Equal(GameServer.Answers.NOT_GAINABLE, mGame.Ask(peer, DailyLoginRemoteService.P_GainAward).ResultCode);
        }
    }
}
