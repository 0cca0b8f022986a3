using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class MailTests
    {
        private readonly GameAtHome mGame;

        public MailTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void MailShowsTheBoxAndWriteSendsOnlyWithAReceiverAndContent()
        {
            int mail = mGame.Click("MailEntry", "MAIL");
            Assert.Contains("\"Mail total mail num: <color=#00FF00FF>0</color>\"", Commands.Tree());

            int write = mGame.Click("WriteBtn", "WRITE_MAIL");
            mGame.Opened.Remove("FLOAT");
            Assert.StartsWith("clicked", Commands.Run("click SendBtn"));
            mGame.WaitEntered("FLOAT");
            Assert.Contains("\"Mail write name blank prompt\"", Commands.Tree());
            Assert.True(mGame.Views.CheckViewActive(write));

            Commands.Run("type NameInput Bob");
            Commands.Run("type ContentInput hello");
            Assert.StartsWith("clicked", Commands.Run("click SendBtn"));
            BootedGame.StepUntil(() => !mGame.Views.CheckViewActive(write), "WRITE_MAIL closed after sending");
            mGame.CloseBackHome(mail);
        }
    }
}
