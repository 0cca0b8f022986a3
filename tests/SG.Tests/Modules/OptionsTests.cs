using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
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
            int options = mGame.Click("OptionsEntry", "OPTIONS");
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

        // USE_GIFT_CARD's UseGiftBtn asks for a key first; a key the server has not issued is refused, an issued one
        // is used once.
        [Fact]
        public void AGiftCardNeedsAKeyAndAnUnissuedKeyIsRefused()
        {
            int options = mGame.Click("OptionsEntry", "OPTIONS");
            int card = mGame.Click("UseGiftCardBtn", "USE_GIFT_CARD");
            Player.Commands.Run("click UseGiftBtn");
            mGame.Close(mGame.WaitFloat("Use gift card input tip"));
            Player.Commands.Run("type Input ABCD 1234");
            Player.Commands.Run("click UseGiftBtn");
            mGame.Close(mGame.WaitFloat("礼品卡不存在"));
            Assert.True(mGame.Views.CheckViewActive(card));
            // the issued key works once: the float says so; a second use is refused
            Player.Commands.Run("type Input " + GameServer.Answers.GIFT_CARD_KEY);
            Player.Commands.Run("click UseGiftBtn");
            mGame.Close(mGame.WaitFloat("Use gift card succ"));
            Player.Commands.Run("click UseGiftBtn");
            mGame.Close(mGame.WaitFloat("礼品卡已使用过"));
            mGame.CloseBackHome(card, options);
        }

        // The setting as the server keeps it: the game it loads for the player's account (logged in again).
        private bool KeptOpen(GameSetupType type)
        {
            GameServer.Session again = new GameServer.Session();
            mGame.Ask(again, PlayerRemoteService.P_Login, mGame.Get<AuthService>().PFToken.OpenID);
            GameDTO game = mGame.Ask(again, PlayerRemoteService.P_LoadGame).GetBody<GameDTO>();
            return game.setupList.setupList.Find(s => s.typeID == (int)type).open;
        }

        // A setting's CloseBtn turns it off on the server, which answers the setting as it keeps it; OpenBtn turns it on.
        [Fact]
        public void GameSettingsCloseBtnTurnsTheSettingOffAndOpenBtnOn()
        {
            int options = mGame.Click("OptionsEntry", "OPTIONS");
            int settings = mGame.Click("GameSettingsBtn", "GAME_SETTINGS");
            Assert.StartsWith("clicked", Player.Commands.Run("click ItemTemplate/CloseBtn"));
            SG.Tests.Common.BootedGame.StepUntil(() => Player.Commands.Tree().Contains("按键音效<color=#FF0000FF>(已关闭)</color>"), "the setting shown off");
            Assert.False(KeptOpen(GameSetupType.KEYBOARD_MUSIC));

            Assert.StartsWith("clicked", Player.Commands.Run("click ItemTemplate/OpenBtn"));
            SG.Tests.Common.BootedGame.StepUntil(() => !Player.Commands.Tree().Contains("(已关闭)"), "the setting shown on");
            Assert.True(KeptOpen(GameSetupType.KEYBOARD_MUSIC));
            mGame.CloseBackHome(settings, options);
        }

        // In HEAD_SETTINGS a tap on a locked head only says how it opens: the change button still changes to the open
        // head picked before it, the one shown picked.
        [Fact]
        public void ALockedHeadTappedAfterAnOpenOneLeavesTheOpenOneToChangeTo()
        {
            int options = mGame.Click("OptionsEntry", "OPTIONS");
            int heads = mGame.Click("HeadSettingBtn", "HEAD_SETTINGS");
            SG.Tests.Common.BootedGame.StepUntil(() => Player.Commands.FindActive("HeadItem#4") != null, "the heads listed");
            Assert.StartsWith("clicked", Player.Commands.Run("click HeadItem#3")); // HEA$head_2, open
            Assert.StartsWith("clicked", Player.Commands.Run("click HeadItem#4")); // the first VIP head, locked at VIP 0
            Assert.StartsWith("clicked", Player.Commands.Run("click SureBtn"));
            mGame.Close(mGame.WaitFloat("Head changed succ"));
            Assert.Equal(1053000002, mGame.Server.FindPlayerByName(GameAtHome.ROLE_NAME).Head);
            mGame.CloseBackHome(heads, options);
        }
    }
}
