using Assets.Src.Core.Common;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MStagedActivity;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using System.Text.RegularExpressions;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class StagedActivityTests
    {
        private const int IMPERIAL_CITY = 1071000001;
        private const int TIME_LIMITED_MISSION_ID = 1082000201;  // MIS$time_limited_1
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

        // HOME offers OSRANK while the open-server activities' switch is open and the player has TIME_LIMITED missions:
        // day one's power rank lists the players, each row with its name and power; its target MIS$time_limited_1 (the imperial city at 2) goes (GoToBtn
        // opens the upgrade, unless an earlier test's upgrade finished it) and RewardBtn takes its 20 gold.
        [Fact]
        public void OSRankOpensFromHomeAndItsTargetPays()
        {
            MissionService missions = mGame.Get<MissionService>();
            ResourcesService res = mGame.Get<ResourcesService>();
            Mission target = null;
            ShowHomesEntry("OSRankEntry");
            mGame.Opened.Remove("OSRANK");
            HomeActivityEntries.Click("OSRankEntry");
            int id = mGame.WaitEntered("OSRANK");
            BootedGame.StepUntil(() => Regex.IsMatch(Commands.Tree(), "\"第一名 \\S+ 战力:[1-9]\\d*\"") && (Commands.FindActive("OSRankPanel/GoToBtn") != null
                || Commands.FindActive("OSRankPanel/RewardBtn") != null), "day one's power rank and target");
            Assert.True(missions.GetMission(TIME_LIMITED_MISSION_ID, out target));
            if (target.IsAccepted)
            {
                int upgrade = mGame.Click("OSRankPanel/GoToBtn", "BUILDING_UPGRADE");
                Assert.StartsWith("clicked", Commands.Run("click BuildingUpgradePanel/UpgradeBtn"));
                mGame.SpeedUpBuilding(mGame.Get<Assets.Src.SG.M.MBuilding.BuildingService>().GetBuilding(IMPERIAL_CITY));
                mGame.WaitClosed(upgrade);
            }
            BootedGame.StepUntil(() => Commands.FindActive("OSRankPanel/RewardBtn") != null, "the target's RewardBtn");
            long gold = res.GetResourceNum(ResourcesType.GOLD);
            Assert.StartsWith("clicked", Commands.Run("click OSRankPanel/RewardBtn"));
            BootedGame.StepUntil(() => missions.GetMission(TIME_LIMITED_MISSION_ID, out target) && target.IsRewarded
                && res.GetResourceNum(ResourcesType.GOLD) == gold + 20, "the target paid");
            BootedGame.StepUntil(() => Commands.FindActive("OSRankPanel/HasRewardBtn") != null, "HasRewardBtn shown");
            mGame.CloseBackHome(id);
            HomeActivityEntries.WaitExitedHome(mGame);
        }

        // ACTIVITY_PERIOD's consume rank (ACT$consume_rank) ranks the players by the gold spent: a buy puts the player
        // on it; PopRankBtn opens ACTIVITY_POP_RANK with the player's rank, and its place's PeriodRankGainBtn pays once.
        [Fact]
        public void TheConsumeRankShowsInActivityPopRankAndItsPlacePays()
        {
            ResourcesService res = mGame.Get<ResourcesService>();
            mGame.WaitNormalShop();
            ShopGoods stone = mGame.Get<ShopService>().GetShopGoodsListByTabType(ShopType.NORMAL, ShopTabType.GROW_UP)[0];
            long gold = res.GetResourceNum(ResourcesType.GOLD);
            mGame.Opened.Remove("SHOP_GOODS_BUY");
            mGame.Get<SGViewFacade>().OpenShopBuy(ShopType.NORMAL, stone);
            int buy = mGame.WaitEntered("SHOP_GOODS_BUY");
            Commands.Run("click BuyBtn");
            mGame.WaitClosed(buy);
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.GOLD) == gold - stone.Price, "the gold spent");

            ShowHomesEntry("ActivityPeriodEntry");
            mGame.Opened.Remove("ACTIVITY_PERIOD");
            HomeActivityEntries.Click("ActivityPeriodEntry");
            int id = mGame.WaitEntered("ACTIVITY_PERIOD");
            Assert.StartsWith("clicked", Commands.Run("click ActivityPeriodPanel/Tabbar/TabList/ItemTemplate#4"));
            BootedGame.StepUntil(() => Commands.FindActive("PeriodRankGainBtn") != null, "the player's place's PeriodRankGainBtn");
            int pop = mGame.Click("PopRankBtn", "ACTIVITY_POP_RANK");
            Assert.DoesNotContain("RANK_VIEW_NOT_IN_RANK".GetLan(), Commands.FindActive("ActivityPopRankPanel/MyRankDesc").GetComponent<UnityEngine.UI.Text>().text);
            mGame.Close(pop);
            int place = mGame.Get<RankService>().GetRank(SGRankType.CYCLE_COUNT_CONSUME_RANK).MyRank().Rank;
            gold = res.GetResourceNum(ResourcesType.GOLD);
            Assert.StartsWith("clicked", Commands.Run("click PeriodRankGainBtn"));
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.GOLD) == gold + new[] { 300, 200, 100 }[place - 1]
                && Commands.FindActive("PeriodRankGainBtn") == null, "the place paid");
            mGame.CloseBackHome(id);
            HomeActivityEntries.WaitExitedHome(mGame);
        }

        // A rank place's award is refused while its rank goes on (day one's power rank) and paid once (the consume rank's,
        // to a player who bought 50 iron packs for 500 gold).
        [Fact]
        public void ARankPlacesAwardIsRefusedBeforeItsRankEndsAndPaidOnce()
        {
            GameServer.Session peer = mGame.Peer("consume-peer", "姜维");
            Assert.Equal(GameServer.Answers.NOT_GAINABLE, mGame.Ask(peer, OSActivityRemoteService.P_GainRankAward, 1122000003).ResultCode);
            Assert.Equal(0, mGame.Ask(peer, ShopRemoteService.P_BuyGoods, (int)ShopType.NORMAL, 1117000004L, 50).ResultCode);
            int place = mGame.Ask(peer, RankRemoteService.P_GetActivityRankList, 1, 1, 20).GetBody<ActivityRankListDTO>().rankList.ownRank.field.rank;
            Assert.Equal(0, mGame.Ask(peer, RankRemoteService.P_GainActivityRankReward, 1, place).ResultCode);
            Assert.Equal(GameServer.Answers.NOT_GAINABLE, mGame.Ask(peer, RankRemoteService.P_GainActivityRankReward, 1, place).ResultCode);
        }

        // HOME lists its activity entries again as it is activated again (after a view over it closes).
        private void ShowHomesEntry(string entry)
        {
            if (!HomeActivityEntries.IsShown(entry))
            {
                mGame.Opened.Remove("ACTIVITY_PERIOD");
                mGame.Get<SGViewFacade>().OpenActivityPeriod();
                mGame.Close(mGame.WaitEntered("ACTIVITY_PERIOD"));
                HomeActivityEntries.WaitExitedHome(mGame);
            }
        }
    }
}
