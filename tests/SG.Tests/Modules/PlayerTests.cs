using Player;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class PlayerTests
    {
        private readonly GameAtHome mGame;

        public PlayerTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void ProsperityInfoShowsThisAndTheNextProsperityLevel()
        {
            // PLAYER_INFO's ProsperityInfoBtn calls this (PLAYER_INFO itself can't enter here: see the report)
            mGame.Opened.Remove("PROSPERITY_INFO");
            mGame.Get<SGViewFacade>().OpenProsperityInfo();
            int id = mGame.WaitEntered("PROSPERITY_INFO");
            string tree = Commands.Tree();
            Assert.Contains("\"Player prosperity level desc: 1 0 <color=#00FF00FF>+50</color>\"", tree);
            Assert.Contains("\"Player prosperity level desc: 2 1000 <color=#00FF00FF>+100</color>\"", tree);
            mGame.CloseBackHome(id);
        }
    }
}
