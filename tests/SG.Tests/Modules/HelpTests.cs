using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class HelpTests
    {
        private readonly GameAtHome mGame;

        public HelpTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void HelpAndAssistantOpenFromHomeAndAssistantClosesItself()
        {
            Player.Commands.Run("click HelpEntry");
            int help = mGame.WaitEntered("HELP");
            mGame.Views.CloseView(help);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(help));

            Player.Commands.Run("click AssisterEntry");
            int assistant = mGame.WaitEntered("ASSISTANT");
            Assert.StartsWith("clicked", Player.Commands.Run("click CloseBtn"));
            Engine.Step(60);
            Assert.False(mGame.Views.CheckViewActive(assistant));
        }
    }
}
