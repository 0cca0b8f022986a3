using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.System;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class LegionTests
    {
        private readonly GameAtHome mGame;

        public LegionTests(GameAtHome game)
        {
            mGame = game;
        }

        // HOME's legion entry (HomeOPType.LEGION, shown from player level 10) opens LEGION_INTRODUCTION. Without a
        // legion its award can't be gained (a float says so and the view stays); its create button opens LEGION_CREATE
        // and closes the introduction.
        [Fact]
        public void IntroductionRefusesTheAwardWithoutALegionAndOpensLegionCreate()
        {
            Assert.False(mGame.Get<LegionService>().HasLegion);
            mGame.Opened.Remove("LEGION_INTRODUCTION");
            mGame.Opened.Remove("LEGION_CREATE");
            mGame.Get<SGViewFacade>().OpenLegionIntroduction();
            int intro = mGame.WaitEntered("LEGION_INTRODUCTION");

            Commands.Run("click GainBtn");
            BootedGame.StepUntil(() => Commands.Run("tree").Contains("\"Legion can not gain info\""), "the float");
            Assert.True(mGame.Views.CheckViewActive(intro));

            Commands.Run("click CreateBtn");
            int create = mGame.WaitEntered("LEGION_CREATE");
            UnityEngine.Engine.Step(10);
            Assert.False(mGame.Views.CheckViewActive(intro));

            mGame.Views.CloseView(create);
            UnityEngine.Engine.Step(10);
            Assert.False(mGame.Views.CheckViewActive(create));
        }
    }
}
