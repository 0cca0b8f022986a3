using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class OptionsTests
    {
        private readonly GameAtHome mGame;

        public OptionsTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void OptionsButtonsOpenTheirSettingViews()
        {
            Player.Commands.Run("click OptionsEntry");
            int options = mGame.WaitEntered("OPTIONS");
            string[][] buttons =
            {
                new[] { "GameSettingsBtn", "GAME_SETTINGS" },
                new[] { "HeadSettingBtn", "HEAD_SETTINGS" },
                new[] { "UseGiftCardBtn", "USE_GIFT_CARD" },
                new[] { "ContactBtn", "COMMON_SA_DESC" },
            };
            foreach (string[] b in buttons)
            {
                mGame.Opened.Remove(b[1]);
                Assert.StartsWith("clicked", Player.Commands.Run("click " + b[0]));
                int id = mGame.WaitEntered(b[1]);
                if (b[1] == "GAME_SETTINGS")
                {
                    // the settings the server sent with the game, as OptionsService keeps them
                    Assert.Contains("DescText [active] \"背景音乐<color=#00FF00FF>(已开启)</color>\"", Player.Commands.Tree());
                }
                mGame.Views.CloseView(id);
                Engine.Step(30);
                Assert.False(mGame.Views.CheckViewActive(id));
            }
            mGame.Views.CloseView(options);
            Engine.Step(30);
        }
    }
}
