using Assets.Src.SG.System;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ColiseumTests
    {
        private readonly GameAtHome mGame;

        public ColiseumTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void ColiseumRewardShowsTheModelsRewardRankAndNoRewardToGain()
        {
            mGame.Get<SGViewFacade>().OpenColiseumReward();
            int id = mGame.WaitEntered("COLISEUM_REWARD");
            string tree = Player.Commands.Tree();
            Assert.Contains("Desc [active] \"Coliseum reward desc: 1000\"", tree);
            Assert.Contains("GainBtn [active] (not interactable)", tree);
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }
    }
}
