using System.Collections.Generic;
using Assets.Src.SG.M.MCapitalWar;
using Assets.Src.SG.M.MCapitalWar.View;
using Assets.Src.SG.M.MGroupWar;
using Assets.Src.SG.M.MGroupWar.View;
using Assets.Src.SG.System;
using Player;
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

        // As the capital war goes (its stages ended at once on the server's clock), Xuchang's war is fought: the player
        // attacks with its capital war form (its general and the soldiers the leadership supplies it), the holding
        // legion's chief defends with ten soldiers and loses. CAPITAL_WAR's row then opens GROUP_WAR, which plays the
        // fight's round to the result: the defender lost.
        [Fact]
        public void TheCapitalWarGoingFightsAGroupWarThatCapitalWarsRowPlaysToItsResult()
        {
            int war = CapitalWarTests.BothApplyForXuchang(mGame);
            string warBefore = mGame.Get<CapitalWarService>().GetCapitalInfo(CapitalWarTests.XUCHANG).GroupWarID;
            mGame.CloseBackHome(war);
            mGame.Server.EndCapitalWarStage();
            mGame.Server.EndCapitalWarStage();
            mGame.Opened.Remove("CAPITAL_WAR");
            war = mGame.Get<SGViewFacade>().OpenCapitalWar();
            mGame.WaitEntered("CAPITAL_WAR");
            CapitalWarViewData wvd = mGame.ViewDataOf<CapitalWarViewData>(war);
            // (the rows shown at once are those read before, their camp the first, ATTACK: the war's result comes with the
            // rows read now)
            BootedGame.StepUntil(() => wvd.CapitalItems.Count == 4 && (string)wvd.CapitalItems.DataList[1].OperationBtnText == "Capital war operation info 8"
                && (mGame.Get<CapitalWarService>().GetCapitalInfo(CapitalWarTests.XUCHANG).GroupWarID ?? warBefore) != warBefore
                && (string)wvd.CapitalItems.DataList[1].JoinedText == "Capital war winner attack", "Xuchang's war fought, its attacker the winner");
            int id = mGame.Click("OperationBtn#" + WorldTests.RowElementOf("OperationBtn", wvd.CapitalItems.DataList[1]), "GROUP_WAR");
            GroupWarService gws = mGame.Get<GroupWarService>();
            GroupWarViewData vd = mGame.ViewDataOf<GroupWarViewData>(id);
            Assert.Equal(CapitalWarTests.XUCHANG_LEGION, gws.DefName);
            Assert.Equal(GameAtHome.ROLE_NAME, gws.WarRecords[0].Attacker.Member.Name);
            Assert.Equal("荀彧", gws.WarRecords[0].Defender.Member.Name);
            Assert.True(gws.WarRecords[0].AttWin);
            BootedGame.StepUntil(() => vd.End.Value, "the end of the war");
            Assert.Equal(1, gws.Round);
            Assert.Equal(1, gws.RemainAttNum);
            Assert.True(gws.WarResult.AttackWin);
            Assert.Equal("Group war result lose info: <color=#FFEB04FF>0</color>", (string)vd.Result.AttackerLostNum);
            Assert.Equal("Group war result lose info: <color=#FFEB04FF>1</color>", (string)vd.Result.DefenderLostNum);
            Assert.StartsWith("clicked", Commands.Run("click ExitBtn"));
            mGame.WaitClosed(id);
            mGame.CloseBackHome(war);
            mGame.Server.EndCapitalWarStage();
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
