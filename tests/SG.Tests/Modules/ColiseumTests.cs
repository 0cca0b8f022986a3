using System.Linq;
using Assets.Src.SG.M.MColiseum;
using Assets.Src.SG.M.MColiseum.View;
using Assets.Src.SG.System;
using SG.Tests.Common;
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

        // Entering the coliseum gives the player its challenges and lists the other players of the server as opponents.
        [Fact]
        public void TheColiseumListsTheOtherPlayersWithTheChallengesOfItsFirstEntry()
        {
            mGame.Peer("coliseum-peer", "孙权");
            mGame.Opened.Remove("COLISEUM");
            mGame.Get<SGViewFacade>().OpenColiseum();
            int id = mGame.WaitEntered("COLISEUM");
            ColiseumService coliseum = mGame.Get<ColiseumService>();
            // the server's other players (the peer at least; other tests' peers too) are the opponents, never the player
            BootedGame.StepUntil(() => coliseum.Coliseum.PlayerList.Count > 0, "the opponents listed");
            Assert.DoesNotContain(coliseum.Coliseum.PlayerList, o => o.OpponentID == mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.PlayerID);
            BootedGame.StepUntil(() => coliseum.NowChallengeTime == 5, "the challenges given");
            BootedGame.StepUntil(() => mGame.ViewDataOf<ColiseumViewData>(id).ChallengeTime.Value.StartsWith("Coliseum challenge time: 5/"), "the challenges shown");
            mGame.CloseBackHome(id);
        }
    }
}
