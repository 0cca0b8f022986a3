using Player;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    /// <summary>Opening views of j1's modules as the player does, and going back to HOME.</summary>
    internal static class FromHome
    {
        /// <summary>Clicks the named button and waits until the view of that code (a new one) has entered.</summary>
        public static int Click(GameAtHome game, string button, string code)
        {
            game.Opened.Remove(code);
            Assert.StartsWith("clicked", Commands.Run("click " + button));
            return game.WaitEntered(code);
        }

        /// <summary>Closes the views (topmost first) and waits until HOME's panel shows again.</summary>
        public static void CloseBackHome(GameAtHome game, params int[] ids)
        {
            foreach (int id in ids)
            {
                game.Views.CloseView(id);
                BootedGame.StepUntil(() => !game.Views.CheckViewActive(id), "view " + id + " closed");
            }
            BootedGame.StepUntil(() => GameObject.Find("HomePanel") != null, "HOME shown again");
        }
    }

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
            FromHome.CloseBackHome(mGame, id);
        }
    }
}
