/*
 * Drives the shared home game through the legion's three kinds of welfare: daily, battle and
 * active. Each test puts the role in a legion with LegionTests.InLegion and opens LEGION_WELFARE
 * through the legion presenter's function 2. It then clicks tabs and buttons by command while
 * waiting on fields of the screen's view data objects. The tests share one GameAtHome through the
 * xUnit "Home" collection, so silver, contributions and membership carry over from test to test.
 * For that reason each check compares against a value read just before its action, and each test
 * ends with CloseBackHome.
 */
using System.Linq;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MLegionTech;
using Assets.Src.SG.M.MLegionWelfare.View;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class LegionWelfareTests
    {
        /// <summary>
        /// Item id that the battle welfare list must show first and that the member's Goods must
        /// gain by one.
        /// </summary>
        private const int STREN_STONE = 1055080001; // GOO$stren_stone
        /// <summary>
        /// Fixture that xUnit injects and that every test class in the "Home" collection shares.
        /// </summary>
        private readonly GameAtHome mGame;

        public LegionWelfareTests(GameAtHome game)
        {
            mGame = game;
        }

        // LEGION's welfare function opens LEGION_WELFARE: the daily welfare of the legion's level (its cost in
        // contributions and its award, from the item model LWO$welfare; CheckBtn's DAILY_WELFARE_INFO lists those of the
        // legion levels 1 to 3). Contributions to a tech pay for it: GainBtn
        // takes it, once a day: the silver rises by its award and it shows taken.
        [Fact]
        public void AMemberTakesTheDailyWelfareForItsContributions()
        {
            int legion = LegionTests.InLegion(mGame);
            // Drops any earlier record of LEGION_WELFARE, so that the WaitEntered below waits for
            // this opening.
            mGame.Opened.Remove("LEGION_WELFARE");
            mGame.ViewDataOf<LegionPresenter>(legion).OpenFunc(2);
            int id = mGame.WaitEntered("LEGION_WELFARE");
            DailyWelfareViewData daily = mGame.ViewDataOf<LegionWelfareViewData>(id).DaliyWelfare;
            // The view data fills in after the screen opens, so the test waits. "Legion level1"
            // also fixes the cost and award that the next asserts expect.
            BootedGame.StepUntil(() => (string)daily.Level == "Legion level1" && (bool)daily.ShowGain, "the legion's welfare to take");
            Assert.Equal("Legion cost10", (string)daily.Cost);
            Assert.Equal(1, daily.Award.Count);
            int info = mGame.Click("CheckBtn", "DAILY_WELFARE_INFO");
            DailyWelfareInfoViewData levels = mGame.ViewDataOf<DailyWelfareInfoViewData>(info);
            BootedGame.StepUntil(() => levels.DailyWelfareItemList.Count == 3, "the welfare of each legion level");
            // DataList[2] is the third row, the legion level 3 entry, whose demand reads 3 of 30.
            Assert.Equal("Legion demand: 3/30", (string)levels.DailyWelfareItemList.DataList[2].Demand);
            mGame.Close(info);
            // Contributes only when the welfare can't yet be taken, because a contribution from
            // another test on the shared game may already have made it available.
            if (!(bool)daily.CanGain)
            {
                mGame.Get<LegionTechService>().Contribute(LegionTechTests.LEGION_LEVEL_TECH, TechContributeType.SYCEE);
                BootedGame.StepUntil(() => (bool)daily.CanGain, "the contributions for it");
            }
            ResourcesService resources = mGame.Get<ResourcesService>();
            // Silver is read right before the click. This way the +1000 check holds whatever
            // silver earlier tests left; for example, 5000 before means 6000 is awaited.
            long silver = resources.GetResourceNum(ResourcesType.SILVER);
            Commands.Run("click GainBtn");
            // Waits first for the view to show taken, then separately for the resource to reach
            // the new total.
            BootedGame.StepUntil(() => (bool)daily.ShowGained, "the welfare taken");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SILVER) == silver + 1000, "its silver");
            mGame.CloseBackHome(id, legion);
        }

        // A legion campaign level passed by a member's fights brings the legion battle welfare (a stren stone):
        // LEGION_WELFARE's battle welfare tab lists it; its OperationBtn opens BATTLE_WELFARE_ALLOCATION listing the
        // members, whose AllocationBtn gives the goods to that member; the tab no longer lists them.
        [Fact]
        public void TheChiefAllocatesTheBattleWelfareOfAPassedLevelToAMember()
        {
            int legion = LegionTests.InLegion(mGame);
            LegionService legions = mGame.Get<LegionService>();
            // A second session with its own role, used to join the legion and fight for it.
            GameServer.Session member = mGame.Peer("legion-welfare-member", "姜维");
            // The chief accepts the applicant only when the first value of the apply reply is
            // false; otherwise the test goes straight to waiting for the join.
            if (!mGame.Ask(member, LegionRemoteService.P_Apply, legions.Legion.ID).GetBody<BooleanListDTO>().values[0])
            {
                legions.AcceptApplicant(member.Player.PlayerID);
            }
            // The member counts as joined once P_GetLegion answers with result code 0.
            BootedGame.StepUntil(() => mGame.Ask(member, LegionRemoteService.P_GetLegion).ResultCode == 0, "the member joined");
            mGame.Ask(member, LegionRemoteService.P_GetLegionCampaignInfo);
            // Picks the first level of chapter 1 whose state is NORMAL, i.e. one still to be
            // passed.
            LegionCampaignLevelsDTO level = mGame.Ask(member, LegionRemoteService.P_GetLegionCampaignChapter, 1)
                .GetBody<LegionCampaignChapterDTO>().levelsList.First(l => l.state == (int)GameLevelsState.NORMAL);
            EmbattledDTO form = new EmbattledDTO();
            // One fighter in slot 0, whose number is set to the level's currentBlood.
            form.indexes = new System.Collections.Generic.List<FormIndexDTO> { new FormIndexDTO { index = 0, fighter = 1080000001, number = level.currentBlood } };
            // The battle report must give winCamp 1. The welfare checks below rely on this fight
            // passing the level.
            Assert.Equal(1, mGame.Ask(member, LegionRemoteService.P_BattleLegionCampaign, level.itemID, form).GetBody<BattleReportDTO>().result.winCamp);

            mGame.Opened.Remove("LEGION_WELFARE");
            mGame.ViewDataOf<LegionPresenter>(legion).OpenFunc(2);
            int id = mGame.WaitEntered("LEGION_WELFARE");
            // Row 3 of the tab bar is the battle welfare tab.
            Assert.StartsWith("clicked", Commands.Run("click LegionWelfarePanel/Tabbar/TabList/ItemTemplate#3"));
            BattleWelfareViewData battle = mGame.ViewDataOf<LegionWelfareViewData>(id).BattleWelfare;
            BootedGame.StepUntil(() => battle.goodsItemList.Count > 0, "the battle welfare");
            // Goods count before allocating, so that exactly one fewer can be awaited afterwards.
            int welfare = battle.goodsItemList.Count;
            Assert.Equal(STREN_STONE, (int)battle.goodsItemList.DataList[0].ItemID);
            long held;
            // Baseline of the member's stren stones. If it holds 2, it must hold 3 after the
            // allocation.
            member.Player.Goods.TryGetValue(STREN_STONE, out held);
            int allocation = mGame.Click("AwardContainer/ItemTemplate/OperationBtn", "BATTLE_WELFARE_ALLOCATION");
            BattleWelfareAllocationViewData members = mGame.ViewDataOf<BattleWelfareAllocationViewData>(allocation);
            BootedGame.StepUntil(() => members.LegionMemberList.DataList.Any(m => (string)m.Name == "姜维"), "the members");
            // Finds the member's row in the allocation list and clicks the AllocationBtn belonging
            // to that row.
            Assert.StartsWith("clicked", Commands.Run("click AllocationBtn#" + WorldTests.RowElementOf("AllocationBtn",
                members.LegionMemberList.DataList.First(m => (string)m.Name == "姜维"))));
            // The allocation screen closes itself once a member has been given the goods.
            mGame.WaitClosed(allocation);
            BootedGame.StepUntil(() => battle.goodsItemList.Count == welfare - 1, "the goods allocated");
            Assert.Equal(held + 1, member.Player.Goods[STREN_STONE]);
            mGame.CloseBackHome(id, legion);
        }

        // A contribution finishes the legion's active mission (MIS$legion_acti_contribute) for the member: LEGION_WELFARE's
        // active tab lists the mission with its finishes; ActiveBtn opens LEGION_ACTIVE_RANK, listing the member's
        // activeness; GainActiveBtn takes the active welfare of the legion's active level (its silver) and it shows taken.
        [Fact]
        public void AMemberActiveTodayTakesTheActiveWelfare()
        {
            int legion = LegionTests.InLegion(mGame);
            ResourcesService resources = mGame.Get<ResourcesService>();
            // Baseline of contributions, used to tell when the contribution below has landed.
            long contributions = resources.GetResourceNum(ResourcesType.CONTRIBUTIONS);
            mGame.Get<LegionTechService>().Contribute(LegionTechTests.LEGION_LEVEL_TECH, TechContributeType.SYCEE);
            // Waits for the contribution to count before opening the screen, so the active mission
            // already shows it as finished.
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.CONTRIBUTIONS) > contributions, "the contribution");
            mGame.Opened.Remove("LEGION_WELFARE");
            mGame.ViewDataOf<LegionPresenter>(legion).OpenFunc(2);
            int id = mGame.WaitEntered("LEGION_WELFARE");
            // Row 4 of the tab bar is the active tab.
            Assert.StartsWith("clicked", Commands.Run("click LegionWelfarePanel/Tabbar/TabList/ItemTemplate#4"));
            DailyActiveViewData active = mGame.ViewDataOf<LegionWelfareViewData>(id).DailyActive;
            BootedGame.StepUntil(() => active.ActiveItemList.Count == 1 && active.GainAwardList.Count == 1, "the active welfare to take");
            Assert.StartsWith("Legion active welfare limit", (string)active.ActiveItemList.DataList[0].Progress);
            // The mission's progress text ends in its limit of 10.
            Assert.EndsWith("/10", (string)active.ActiveItemList.DataList[0].Progress);

            int rank = mGame.Click("ActiveBtn", "LEGION_ACTIVE_RANK");
            LegionActiveRankViewData members = mGame.ViewDataOf<LegionActiveRankViewData>(rank);
            // The rank row's Extra value is parsed as the role's activeness and must reach 10.
            BootedGame.StepUntil(() => members.LegionMemberList.DataList.Any(m => (string)m.Name == GameAtHome.ROLE_NAME
                && int.Parse(m.Extra.Value) >= 10), "the member's activeness");
            mGame.Close(rank);

            // Only a rise in silver is checked, because the award amount depends on the legion's
            // active level.
            long silver = resources.GetResourceNum(ResourcesType.SILVER);
            Assert.StartsWith("clicked", Commands.Run("click GainActiveBtn"));
            // Both flags going false is how the view shows the welfare as taken.
            BootedGame.StepUntil(() => !(bool)active.NoGained && !(bool)active.ShowGain, "the active welfare taken");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SILVER) > silver, "its silver");
            mGame.CloseBackHome(id, legion);
        }
    }
}
