using Assets.Src.SG.M.MCommon;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class CommonTests
    {
        private readonly GameAtHome mGame;

        public CommonTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void FloatsShowOneAtATimeInTheirOrderAndSkipBlankTexts()
        {
            // floats asked before (by other jobs) may still be queued: wait 2 s with none opening
            int last = -1;
            int quiet = 0;
            BootedGame.StepUntil(delegate
            {
                int id;
                mGame.Opened.TryGetValue("FLOAT", out id);
                quiet = id == last ? quiet + 1 : 0;
                last = id;
                return quiet > 120;
            }, "no float pending", 3600);
            mGame.Opened.Remove("FLOAT");

            FloatService floats = mGame.Get<FloatService>();
            floats.Float("first float");
            floats.Float(string.Empty);
            floats.Float("second float");
            int first = mGame.WaitEntered("FLOAT");
            Assert.Contains("\"first float\"", Player.Commands.Tree());
            int frames = 0;
            BootedGame.StepUntil(() => { frames++; return mGame.Opened["FLOAT"] != first; }, "the next float", 600);
            // the next one shown is the second text (the blank one is skipped), COMMON_FLOAT_TIME = 1.5 s later
            Assert.True(frames >= 80, frames + " frames");
            int second = mGame.WaitEntered("FLOAT");
            Assert.Contains("\"second float\"", Player.Commands.Tree());
            Engine.Step(300);
            Assert.False(mGame.Views.CheckViewActive(second));
        }
    }
}
