using System.Collections.Generic;
using Assets.Src.SG.M.MOperation;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class OperationTests
    {
        private readonly GameAtHome mGame;

        public OperationTests(GameAtHome game)
        {
            mGame = game;
        }

        // The welcome letter the game server sends a new role carries a link; tapped in the letter, the operation it
        // names runs (LINK,CAMPAIGN,NORMAL: the campaign's map).
        [Fact]
        public void ALinkInTheWelcomeLetterRunsItsOperation()
        {
            int mail = mGame.Click("MailEntry", "MAIL");
            BootedGame.StepUntil(() => Player.Commands.Tree().Contains("Title [active] \"征战指引\""), "the letter listed");
            int read = mGame.Click("ScrollPanel/MailItem#2", "COMMON_MAIL");
            int map = mGame.Click("Content 挑战战役", "CAMPAIGN_MAP");
            mGame.CloseBackHome(map, read, mail);
        }

        // The operations a mail's or a chat text's link carries ("LINK,CHAT" ...), as MailReadPresenter passes them.
        [Fact]
        public void ALinkOperationOpensItsViewAndAnUnknownOneDoesNothing()
        {
            OperationService operations = mGame.Get<OperationService>();
            mGame.Opened.Remove("CHAT");
            operations.DoOperation(new List<string> { "NO_SUCH_OPERATION", "CHAT" });
            operations.DoOperation(new List<string> { "EMPTY" });
            Player.Commands.Run("frames 10");
            Assert.False(mGame.Opened.ContainsKey("CHAT"));

            operations.DoOperation(new List<string> { "LINK", "CHAT" });
            int chat = mGame.WaitEntered("CHAT");
            mGame.Views.CloseView(chat);
            BootedGame.StepUntil(() => !mGame.Views.CheckViewActive(chat), "CHAT closed");
            HomeActivityEntries.WaitHome();
        }
    }
}
