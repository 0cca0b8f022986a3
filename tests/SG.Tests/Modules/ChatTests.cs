using Player;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ChatTests
    {
        private readonly GameAtHome mGame;

        public ChatTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void ChatEntryOpensChatWhoseShieldBtnShowsTheServersShieldList()
        {
            int chat = mGame.Click("ChatEntry", "CHAT");
            Assert.Contains("\"Chat title\"", Commands.Tree());

            int shield = mGame.Click("ShieldBtn", "SHIELD");
            SG.Tests.Common.BootedGame.StepUntil(() => Commands.Tree().Contains("\"Chat shield shield num: 0/50\""), "the shield list shown");
            mGame.CloseBackHome(shield, chat);
        }
    }
}
