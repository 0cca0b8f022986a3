/*
 * Drives GRAND_COUNCIL through the GameAtHome fixture shared by the Home collection. Each test
 * opens the view by tapping HOME's GrandCouncilEntry, checks GrandCouncilService and the view tree
 * or red dots, then closes what it opened so HOME is back for the next test. The second test first
 * makes the player a legion member with LegionTests.InLegion. It then matches the legion
 * campaign's challenge times across ResourcesService, FuncPromptService and the dots on HOME and
 * on the council's seventh row.
 */
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MGrandCouncil;
using Assets.Src.SG.M.MGrandCouncil.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    /// <summary>
    /// Sharing the collection gives these tests the one GameAtHome, and xUnit never runs tests of
    /// one collection at the same time, so they can rely on HOME's views in turn.
    /// </summary>
    [Collection("Home")]
    public class GrandCouncilTests
    {
        private readonly GameAtHome mGame;

        public GrandCouncilTests(GameAtHome game)
        {
            mGame = game;
        }

        /// <summary>
        /// For the fixture's player, the campaign entry is open and the general entry is not;
        /// locked rows still show their level demand text.
        /// </summary>
        [Fact]
        public void GrandCouncilListsTheEntriesOpenOnlyFromTheirLevel()
        {
            int id = mGame.Click("GrandCouncilEntry", "GRAND_COUNCIL"); // not an earlier test's GRAND_COUNCIL, closed since
            GrandCouncilService service = mGame.Get<GrandCouncilService>();
            Assert.True(service.IsOpen(GrandCouncilEntryType.CAMPAIGN));
            Assert.False(service.IsOpen(GrandCouncilEntryType.GENERAL));
            string tree = Player.Commands.Tree();
            Assert.Contains("NameText [active] \"战役\"", tree);
            Assert.Contains("DemandText [active] \"10级开启\"", tree);
            Assert.Contains("DemandText [active] \"20级开启\"", tree);
            mGame.Views.CloseView(id);
            // The 30 frames let the close run its course before the view is checked as inactive.
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }

        // A member's legion campaign row (GRAND_COUNCIL_ENTRY_LIST's seventh) opens LEGION_CAMPAIGN, its dot the challenge
        // times left; HOME's GrandCouncilEntry shows what every row has left (GRAND_COUNCIL_ENTRY_NUM, asking each row),
        // ShowQueueBtn that with the build queue's.
        [Fact]
        public void GrandCouncilEntryCountsTheTimesLeftAndTheLegionCampaignRowOpensItForAMember()
        {
            int legion = LegionTests.InLegion(mGame);
            mGame.CloseBackHome(legion);
            FuncPromptService prompts = FuncPromptService.Ins;
            int times = (int)mGame.Get<ResourcesService>().GetResourceNum(ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES);
            Assert.True(times > 0);
            Assert.Equal(times, prompts.GetValue(FuncPromptType.LEGION_CAMPAIGN_CHALLANGE_TIMES));
            int all = prompts.GetValue(FuncPromptType.GRAND_COUNCIL_ENTRY_NUM);
            Assert.True(all >= times);
            BootedGame.StepUntil(() => Dot("HomePanel/GrandCouncilEntry") == all, "GrandCouncilEntry's dot");
            // ShowQueueBtn, and with it the dot checked below, is only active while the build
            // queue is hidden, so a shown queue is hidden first.
            bool queueShown = Player.Commands.FindActive("HomePanel/ShowQueueBtn") == null; // HideQueueBtn in its place
            if (queueShown)
            {
                Assert.StartsWith("clicked", Player.Commands.Run("click HideQueueBtn"));
            }
            BootedGame.StepUntil(() => Dot("HomePanel/ShowQueueBtn") == prompts.GetValue(FuncPromptType.ENTRY_PROMPT_TOTAL_NUM), "ShowQueueBtn's dot");
            if (queueShown) // shown again for the tests that tap its entries
            {
                Assert.StartsWith("clicked", Player.Commands.Run("click ShowQueueBtn"));
                BootedGame.StepUntil(() => Player.Commands.FindActive("HomePanel/AcademeEntry") != null, "the build queue shown again");
            }

            int id = mGame.Click("GrandCouncilEntry", "GRAND_COUNCIL");
            Assert.Contains("NameText [active] \"军团战役\"", Player.Commands.Tree());
            BootedGame.StepUntil(() => Dot("ScrollViewPanel/ItemTemplate#7/EntryBtn") == times, "the row's dot");
            int campaign = mGame.Click("ScrollViewPanel/ItemTemplate#7/EntryBtn", "LEGION_CAMPAIGN");
            mGame.CloseBackHome(campaign, id);
        }

        // The number a red dot on that object shows, 0 while it is hidden.
        private static int Dot(string path)
        {
            // The dot is an active Image child whose first child's Text holds the count: a dot
            // reading "3" gives 3. int.Parse throws if that text is not a number.
            GameObject dot = Player.Commands.FindActive(path + "/Image");
            return dot == null ? 0 : int.Parse(dot.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        }
    }
}
