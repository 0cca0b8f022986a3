using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.View;
using Assets.Src.SG.Server.Enum;
using Player;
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

            Assert.StartsWith("clicked", Commands.Run("click TabList/TabItem#3"));
            BootedGame.StepUntil(() => rank.RankItemList.Count > 0 && rank.RankItemList.ToList(i => (string)i.RankTypeText)[0] == "9", "the star rank");
            Assert.Equal(SGRankType.CAMPAIGN_STAR_RANK, (SGRankType)rank.RankType);
            Assert.Equal("战役星数榜:9", (string)rank.RankTypeText);

            Assert.StartsWith("clicked", Commands.Run("click TabList/TabItem#6"));
            BootedGame.StepUntil(() => rank.RankItemList.Count > 0 && (string)rank.RankTitle == "成就榜", "the achievement rank");
            Assert.Equal(SGRankType.ACHIEVEMENT_RANK, (SGRankType)rank.RankType);
            mGame.CloseBackHome(id);
        }

        // Another player's row (below the fixture's, the oldest) opens that player's info, its power as the row's.
        [Fact]
        public void ARankRowOpensThatPlayersInfo()
        {
            mGame.Peer("rank-peer", "夏侯惇");
            int id = mGame.Click("RankEntry", "RANK");
            RankViewData rank = mGame.ViewDataOf<RankViewData>(id);
            BootedGame.StepUntil(() => rank.RankItemList.Count > 1, "the rank list");
            int info = mGame.Click("RankList/RankItem#3", "COMMON_PLAYER_INFO");
            Assert.Contains(rank.RankItemList.ToList(i => (string)i.Name)[1], Commands.Tree());
            string power = "\"Player info power: " + rank.RankItemList.ToList(i => (string)i.RankTypeText)[1] + "\"";
            BootedGame.StepUntil(() => Commands.Tree().Contains(power), "the player's power");
            mGame.CloseBackHome(info, id);
        }

        // MISSION's achievement tab shows the player's achievement rank; its AchievementRankBtn opens RANK on it.
        [Fact]
        public void TheAchievementTabOpensTheAchievementRank()
        {
            int mission = mGame.Click("MissionEntry", "MISSION");
            Assert.StartsWith("clicked", Commands.Run("click MissionTabbarPanel/TabList/ItemTemplate#5"));
            BootedGame.StepUntil(() => Commands.Tree().Contains("MyRankText [active] \"Mission ach rank desc: 1\""), "the achievement rank");
            int id = mGame.Click("AchievementRankBtn", "RANK");
            RankViewData rank = mGame.ViewDataOf<RankViewData>(id);
            BootedGame.StepUntil(() => rank.RankItemList.Count > 0, "the rank list");
            Assert.Equal(SGRankType.ACHIEVEMENT_RANK, (SGRankType)rank.RankType);
            Assert.Equal("成就榜", (string)rank.RankTitle);
            mGame.CloseBackHome(id, mission);
        }
    }
}
