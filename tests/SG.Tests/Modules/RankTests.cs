using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.View;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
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
        // player's stars (the player's own as its campaign counts them).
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
            int stars = mGame.Get<CampaignService>().GetChapterStream(CampaignType.NORMAL).Map(c => c.Star).Sum();
            BootedGame.StepUntil(() => rank.RankItemList.Count > 0 && (SGRankType)rank.RankType == SGRankType.CAMPAIGN_STAR_RANK
                && (string)rank.RankTypeText == "战役星数榜:" + stars, "the star rank");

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

        // The ranks show what the players gained: a peer's 1000 prestige (PRL$one) on the prestige rank, its stars of a
        // level passed above the starting 9 on the star rank; its legion's row shows its chief's level and opens its info.
        [Fact]
        public void TheRanksShowThePlayersPrestigeStarsAndLegionChiefs()
        {
            GameServer.Session peer = mGame.Peer("rank-gainer", "荀攸");
            Assert.Equal(0, mGame.Ask(peer, LeaderRemoteService.P_AwardExploit, 0).ResultCode);
            Assert.Equal(0, mGame.Ask(peer, CampaignRemoteService.P_BattleCampaign, 1102000004, CapitalWarTests.Pavises(600)).ResultCode);
            Assert.Equal(0, mGame.Ask(peer, LegionRemoteService.P_Create, "颍川", "", (int)LegionAcceptType.ACCEPT_AUTO, (int)LegionCreateType.NOMAL).ResultCode);
            int id = mGame.Click("RankEntry", "RANK");
            RankViewData rank = mGame.ViewDataOf<RankViewData>(id);
            Func<string, string, RankItemViewData> row = (name, value) => rank.RankItemList.DataList.FirstOrDefault(
                i => ((string)i.Name).Contains(name) && (string)i.RankTypeText == value);
            Assert.StartsWith("clicked", Commands.Run("click TabList/TabItem#4"));
            BootedGame.StepUntil(() => (SGRankType)rank.RankType == SGRankType.PRESTIGE_RANK && row("荀攸", "1000") != null, "the peer's prestige");
            Assert.StartsWith("clicked", Commands.Run("click TabList/TabItem#3"));
            BootedGame.StepUntil(() => (SGRankType)rank.RankType == SGRankType.CAMPAIGN_STAR_RANK && row("荀攸", "12") != null, "the peer's stars");
            Assert.StartsWith("clicked", Commands.Run("click TabList/TabItem#5"));
            BootedGame.StepUntil(() => (SGRankType)rank.RankType == SGRankType.LEGION_RANK && row("颍川", "1") != null, "the peer's legion");
            Assert.Equal("1", (string)row("颍川", "1").Level);
            int k = rank.RankItemList.DataList.IndexOf(row("颍川", "1")) + 2;
            int info = mGame.Click("RankList/RankItem#" + k, "COMMON_PLAYER_INFO");
            BootedGame.StepUntil(() => Commands.Tree().Contains("荀攸"), "the chief's info");
            mGame.CloseBackHome(info, id);
            Assert.Equal(0, mGame.Ask(peer, LegionRemoteService.P_Dismiss).ResultCode);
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
