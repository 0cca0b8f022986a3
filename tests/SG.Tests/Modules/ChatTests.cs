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
        public void ChatEntryOpensChatAndShieldShowsTheServersShieldList()
        {
            int chat = mGame.Click("ChatEntry", "CHAT");
            Assert.Contains("\"Chat title\"", Commands.Tree());

            // CHAT's ShieldBtn calls this (its handler isn't reached here: see the report)
            mGame.Opened.Remove("SHIELD");
            mGame.Get<SGViewFacade>().OpenShield();
            int shield = mGame.WaitEntered("SHIELD");
            SG.Tests.Common.BootedGame.StepUntil(() => Commands.Tree().Contains("\"Chat shield shield num: 0/50\""), "the shield list shown");
            mGame.CloseBackHome(shield, chat);
        }
    }
}
