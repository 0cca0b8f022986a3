using Assets.Src.Core.Common;
using Assets.Src.SG.M.MStagedActivity;
using Assets.Src.SG.Server.Enum;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class StagedActivityTests
    {
        private readonly GameAtHome mGame;

        public StagedActivityTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void TheCapitalWarTakingApplicationsShowsHomesApplyButtonWhichOpensTheCapitalWar()
        {
            StagedActivityService staged = mGame.Get<StagedActivityService>();
            Assert.Equal(ActivityState.APPLY, staged.GetActivity(ActivityType.CAPITAL_WAR).State);
            BootedGame.StepUntil(() => Commands.FindActive("HomePanel/CapitalWarApplyBtn") != null, "CapitalWarApplyBtn shown");
            Assert.Null(Commands.FindActive("HomePanel/CapitalWarReadyBtn"));

            // a player without a legion is told so instead
            mGame.Opened.Remove("CAPITAL_WAR");
            Assert.StartsWith("clicked", Commands.Run("click CapitalWarApplyBtn"));
            mGame.WaitClosed(mGame.WaitFloat("LEGION_NOT_JOIN".GetLan()));
            Assert.False(mGame.Opened.ContainsKey("CAPITAL_WAR"));
        }
    }
}
