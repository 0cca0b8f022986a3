using Assets.Src.SG.M.MCommon;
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
            FloatService floats = mGame.Get<FloatService>();
            mGame.Opened.Remove("FLOAT");
            floats.Float("first float");
            floats.Float(string.Empty);
            floats.Float("second float");
            int first = mGame.WaitEntered("FLOAT");
            Assert.Contains("\"first float\"", Player.Commands.Tree());
            mGame.Opened.Remove("FLOAT");
            Engine.Step(30);
            Assert.False(mGame.Opened.ContainsKey("FLOAT"));
            // COMMON_FLOAT_TIME = 1.5 s between two floats
            int second = mGame.WaitEntered("FLOAT");
            Assert.NotEqual(first, second);
            Assert.Contains("\"second float\"", Player.Commands.Tree());
            Engine.Step(300);
            Assert.False(mGame.Views.CheckViewActive(second));
        }
    }
}
