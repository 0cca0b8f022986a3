using System.Collections.Generic;
using Assets.Src.SG.M.MGroupWar;
using Assets.Src.SG.M.MGroupWar.View;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MMission;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class GroupWarTests
    {
        private readonly GameAtHome mGame;

        public GroupWarTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void AGroupWarReportLinkOpensGroupWarWhichPlaysItsRoundsToTheResult()
        {
            mGame.Opened.Remove("GROUP_WAR");
            mGame.Get<MissionService>().DoLinkOperation(new List<string> { "CHECK_GROUP_WAR_REPORT", "war1" });
            int id = mGame.WaitEntered("GROUP_WAR");
            GroupWarService war = mGame.Get<GroupWarService>();
            GroupWarViewData vd = mGame.ViewDataOf<GroupWarViewData>(id);
            Assert.Equal("守方", war.DefName);

            // the view plays the rounds one after another (NextRound at each round's anime end) up to the result
            BootedGame.StepUntil(() => vd.End.Value, "the end of the war");
            Assert.Equal(3, war.Round);
            Assert.Equal(0, war.RemainAttNum);
            Assert.Equal(2, war.WarResult.LostDefNum);
            Assert.EndsWith(": 3", vd.RoundText.Value);

            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }

        [Fact]
        public void AWarWithoutReportOpensNothing()
        {
            mGame.Opened.Remove("GROUP_WAR");
            mGame.Get<GroupWarService>().CheckGroupWar(null);
            mGame.WaitClosed(mGame.WaitFloat("GROUP_WAR_VIEW_NO_REPORT".GetLan()));
            Assert.False(mGame.Opened.ContainsKey("GROUP_WAR"));
        }
    }
}
