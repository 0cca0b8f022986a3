using Assets.Src.SG.System;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class GuideTests
    {
        private readonly GameAtHome mGame;

        public GuideTests(GameAtHome game)
        {
            mGame = game;
        }

        private int ClickSkip()
        {
            mGame.Opened.Remove("TOP_CONFIRM");
            Assert.StartsWith("clicked", Player.Commands.Run("click SkipBtn"));
            int id = mGame.WaitEntered("TOP_CONFIRM");
            Assert.Contains("ContentText [active] \"跳过引导\"", Player.Commands.Tree());
            return id;
        }

        [Fact]
        public void SkipAsksOnTopAndOnlyTheSureButtonEndsTheGuide()
        {
            SGViewFacade facade = mGame.Get<SGViewFacade>();
            facade.OpenGuideBlackCurtain();
            int curtain = mGame.WaitEntered("GUIDE_BLACK_CURTAIN");
            facade.OpenGuideSkip();
            int skip = mGame.WaitEntered("GUIDE_SKIP");

            int confirm = ClickSkip();
            Player.Commands.Run("click CancelBtn");
            Engine.Step(60);
            Assert.False(mGame.Views.CheckViewActive(confirm));
            Assert.True(mGame.Views.CheckViewActive(skip));

            // the box may be asked again once the first one closed
            confirm = ClickSkip();
            Player.Commands.Run("click SureBtn");
            Engine.Step(60);
            Assert.False(mGame.Views.CheckViewActive(confirm));
            Assert.False(mGame.Views.CheckViewActive(skip));
            Assert.False(mGame.Views.CheckViewActive(curtain));
        }
    }
}
