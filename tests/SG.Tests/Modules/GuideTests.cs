using Assets.Src.Core.Common;
using Assets.Src.SG.M.MGuide;
using Assets.Src.SG.M.MGuide.Domain;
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

        // The new player's first guide group (GGR$welcome) runs at HOME as the start ends: the skip button, the black
        // curtain and the assistant's words show, then GUIDE_FOCUS on the assistant's entry, which waits for the
        // player's tap there (GameAtHome taps it); then the group is kept as completed and the guide has ended.
        [Fact]
        public void TheNewPlayersFirstGroupRanAtHome()
        {
            Assert.True(mGame.GuideWaitedForTap);
            Assert.False(mGame.Views.CheckViewActive(mGame.Opened["GUIDE_FOCUS"]));
            Assert.True(mGame.Opened.ContainsKey("GUIDE_ASSISTANT"));
            Assert.True(GuideService.AllCompleted);
            Assert.False(mGame.Get<GuideService>().InGuide);
            Assert.Contains("2110000001", ((string)PrefStore.ForPlayer()["GUIDE_COMPLETED_GROUPS", string.Empty]).Split(','));
            Assert.False(mGame.Views.CheckViewActive(mGame.Opened["GUIDE_ASSISTANT"]));
        }

        [Fact]
        public void SkipAsksOnTopAndOnlyTheSureButtonEndsTheGuide()
        {
            SGViewFacade facade = mGame.Get<SGViewFacade>();
            mGame.Opened.Remove("GUIDE_BLACK_CURTAIN");
            mGame.Opened.Remove("GUIDE_SKIP");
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

        // GUIDE_FOCUS sets its ring on the middle of the element that the guide focuses (HOME's assistant entry, here
        // moved off the screen's middle, pivot at its lower left corner), and follows it as it moves.
        [Fact]
        public void TheFocusRingSitsOnTheFocusedElement()
        {
            RectTransform target = GuideUIFlag.Get("AssisterEntry", 0).gameObject.GetRectTrans();
            Vector3 home = target.localPosition;
            Vector2 pivot = target.pivot;
            FocusCmdParam param = JsonUtility.FromJson<FocusCmdParam>(
                "{\"flagName\":\"AssisterEntry\",\"index\":0,\"posType\":\"LEFT\",\"desc\":\"\",\"descX\":0,\"descY\":-120,\"width\":100,\"height\":100}");
            mGame.Opened.Remove("GUIDE_FOCUS");
            mGame.Get<SGViewFacade>().OpenGuideFocus(param, target);
            int focus = mGame.WaitEntered("GUIDE_FOCUS");
            RectTransform ring = Player.Commands.FindActive("GuideFocusPanel/Container").GetRectTrans();
            Vector3 targetMiddle, ringMiddle;
            try
            {
                target.localPosition = new Vector3(-300f, 200f, 0f);
                target.pivot = Vector2.zero;
                Engine.Step(2);
                targetMiddle = target.TransformPoint(target.rect.center);
                ringMiddle = ring.TransformPoint(ring.rect.center);
            }
            finally
            {
                target.localPosition = home;
                target.pivot = pivot;
                mGame.Close(focus);
            }
            Assert.Equal(targetMiddle.x, ringMiddle.x, 2);
            Assert.Equal(targetMiddle.y, ringMiddle.y, 2);
        }
    }
}
