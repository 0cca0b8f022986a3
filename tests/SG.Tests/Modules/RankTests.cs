using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.View;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class RankTests
    {
        private readonly GameAtHome mGame;

        public RankTests(GameAtHome game)
        {
            mGame = game;
        }

        // HOME's RankEntry opens RANK on the power rank: the server's players by power, the oldest first of a power alike
        // (no player outdoes the fixture's, the oldest), and the player's own rank; the campaign star rank shows each
        // player's stars (the starting campaign's 9).
        [Fact]
        public void RankEntryListsThePlayersAndThePlayersOwnRank()
        {
            int id = mGame.Click("RankEntry", "RANK");
            RankViewData rank = mGame.ViewDataOf<RankViewData>(id);
            BootedGame.StepUntil(() => rank.RankItemList.Count > 0, "the rank list");
            Assert.Equal(SGRankType.PLAYER_POWER_RANK, (SGRankType)rank.RankType);
            Assert.Contains(GameAtHome.ROLE_NAME, rank.RankItemList.ToList(i => (string)i.Name)[0]);
            Assert.Equal("Rank my rank desc: 1", (string)rank.MyRankText);

            mGame.ViewDataOf<RankPresenter>(id).SelectType(SGRankType.CAMPAIGN_STAR_RANK);
            BootedGame.StepUntil(() => rank.RankItemList.Count > 0 && rank.RankItemList.ToList(i => (string)i.RankTypeText)[0] == "9", "the star rank");
            Assert.Equal("战役星数榜:9", (string)rank.RankTypeText);
            mGame.CloseBackHome(id);
        }
    }
}
