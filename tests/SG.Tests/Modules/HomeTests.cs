using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Prompt;
using Assets.Src.SG.M.MHome.View;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.View;
using Assets.Src.SG.M.MWorld;
using Player;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class HomeTests
    {
        private readonly GameAtHome mGame;

        public HomeTests(GameAtHome game)
        {
            mGame = game;
        }

        private HomeViewData Home
        {
            get { return mGame.ViewDataOf<HomeViewData>(mGame.Opened["HOME"]); }
        }

        [Fact]
        public void TheStartEndsAtHomeWithTheRoleNamedOnCreateRole()
        {
            Assert.True(mGame.Views.CheckViewActive(mGame.Opened["HOME"]));
            Assert.False(mGame.Views.CheckViewActive(mGame.Opened["CREATE_ROLE"]));
            Assert.Equal(GameAtHome.ROLE_NAME, mGame.Get<PlayerService>().Player.Name);
        }

        // MoreEntry shows the more entries (and ReduceEntry in its place), ReduceEntry hides them again.
        [Fact]
        public void MoreEntryShowsTheMoreEntriesAndReduceEntryHidesThem()
        {
            Assert.StartsWith("clicked", Commands.Run("click MoreEntry"));
            Assert.True((bool)Home.ShowMore);
            Assert.NotNull(Commands.FindActive("HomePanel/ReduceEntry"));
            Assert.Null(Commands.FindActive("HomePanel/MoreEntry"));
            Assert.StartsWith("clicked", Commands.Run("click ReduceEntry"));
            Assert.False((bool)Home.ShowMore);
            Assert.NotNull(Commands.FindActive("HomePanel/MoreEntry"));
            Assert.Null(Commands.FindActive("HomePanel/ReduceEntry"));
        }

        // HOME's own entries carry the prefab's red dots (FuncPromptPanel): MailEntry's counts the box's unread mails
        // (MailService), so a letter from another player shows on it, and ReadAllBtn in MAIL takes it off again.
        [Fact]
        public void MailEntrysRedDotShowsAnUnreadLetterAndReadingTakesItOff()
        {
            GameServer.Session writer = mGame.Peer("dot-writer", "鲁肃");
            Assert.Equal(0, mGame.Ask(writer, Assets.Src.SG.Server.Service.MailRemoteService.P_SendMail, GameAtHome.ROLE_NAME, "红点", "来信").ResultCode);
            int mail = mGame.Click("MailEntry", "MAIL");
            BootedGame.StepUntil(() => Commands.Tree().Contains("Title [active] \"红点\""), "the letter listed");
            mGame.CloseBackHome(mail);
            Assets.Src.SG.M.MCommon.FuncPrompt.FuncPromptService prompts = Assets.Src.SG.M.MCommon.FuncPrompt.FuncPromptService.Ins;
            int unread = prompts.GetValue(FuncPromptType.MAIL);
            Assert.True(unread > 0);
            BootedGame.StepUntil(() => Dot("MailEntry") == unread, "MailEntry's dot");

            mail = mGame.Click("MailEntry", "MAIL");
            Assert.StartsWith("clicked", Commands.Run("click ReadAllBtn"));
            BootedGame.StepUntil(() => !Commands.Tree().Contains("UnreadIcon [active]"), "the box read");
            mGame.CloseBackHome(mail);
            Assert.True(prompts.GetValue(FuncPromptType.MAIL) < unread);
            BootedGame.StepUntil(() => Dot("MailEntry") == prompts.GetValue(FuncPromptType.MAIL), "MailEntry's dot less the letter");
        }

        // The number an entry's red dot shows, 0 while it is hidden.
        private static int Dot(string entry)
        {
            GameObject dot = Commands.FindActive("HomePanel/" + entry + "/Image");
            return dot == null ? 0 : int.Parse(dot.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        }

        // MainCity leaves the city for the world (HOME shows its world panel), WorldEntry comes back.
        [Fact]
        public void MainCityGoesOverseasAndWorldEntryBackToTheCity()
        {
            WorldService world = mGame.Get<WorldService>();
            Assert.StartsWith("clicked", Commands.Run("click MainCity"));
            Assert.Equal(WorldState.OVERSEAS, world.State);
            Assert.NotNull(Commands.FindActive("HomePanel/WorldUIPanel"));
            Assert.Null(Commands.FindActive("HomePanel/HomeTopPanel"));
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            Assert.Equal(WorldState.MAIN_CITY, world.State);
            Assert.NotNull(Commands.FindActive("HomePanel/HomeTopPanel"));
            Assert.Null(Commands.FindActive("HomePanel/WorldUIPanel"));
        }

        // OpenActBtn (its On Click: HomePanel.ShowActivityBtnClickHanlder) shows the activity entries one by one, the
        // first at once (HOME_ENTRY_QUEUE_ACTIVE_TIME, a tenth of a second, apart: all within a few frames each), and gives
        // way to CloseActBtn, which hides them, the last first.
        [Fact]
        public void OpenActBtnShowsTheActivityEntriesAndCloseActBtnHidesThem()
        {
            List<GameObject> items = GameObject.Find("ActivityContainerV").GetComponent<ListPanel>().ItemList;
            Assert.True(items.Count > 1);
            GameObject first = items[0];
            GameObject last = items[items.Count - 1];
            Commands.Run("click CloseActBtn");
            Assert.StartsWith("clicked", Commands.Run("click OpenActBtn"));
            BootedGame.StepUntil(() => first.activeSelf, "the first entry shown");
            Assert.False(last.activeSelf);
            Assert.Null(Commands.FindActive("HomePanel/OpenActBtn"));
            BootedGame.StepUntil(() => last.activeSelf, "the last entry shown", items.Count * 10);
            Assert.StartsWith("clicked", Commands.Run("click CloseActBtn"));
            BootedGame.StepUntil(() => !last.activeSelf, "the last entry hidden");
            Assert.True(first.activeSelf);
            Assert.Null(Commands.FindActive("HomePanel/CloseActBtn"));
            Assert.StartsWith("clicked", Commands.Run("click OpenActBtn"));
        }

        // The build queue shows a running upgrade: a tap on the imperial city in the city opens BUILDING_UPGRADE, whose
        // UpgradeBtn starts one (a task on the server's clock), and BuildingInfoEntry counts 1 of the player's 2 build
        // queues in use (BQU$queue at VIP 0). HideQueueBtn (its On Click: HomePanel.HideQueueBtnClickHandler) hides the
        // queue's entries, the last first, and gives way to ShowQueueBtn, which shows them one by one.
        [Fact]
        public void TheBuildQueueShowsARunningUpgradeAndHidesAndShows()
        {
            Building imperialCity = mGame.Get<BuildingService>().GetBuilding(1071000001);
            int level = imperialCity.Level;
            HashSet<int> before = new HashSet<int>(mGame.Opened.Values);
            int upgrade = mGame.Click("Building_IMPERIAL_CITY(Clone)/Building", "BUILDING_UPGRADE");
            Assert.StartsWith("clicked", Commands.Run("click BuildingUpgradePanel/UpgradeBtn"));
            BootedGame.StepUntil(() => mGame.Get<BuildingService>().HasUpgradeBuilding(imperialCity.ID), "the upgrade running");
            mGame.CloseBackHome(upgrade);
            UnityEngine.UI.Text desc = Commands.FindActive("BuildingInfoEntry/Desc").GetComponent<UnityEngine.UI.Text>();
            BootedGame.StepUntil(() => desc.text == "1/2", "the running upgrade in the queue");

            GameObject barracks = Commands.FindActive("HomePanel/BarrackEntry");
            GameObject academe = Commands.FindActive("HomePanel/AcademeEntry");
            Assert.StartsWith("clicked", Commands.Run("click HideQueueBtn"));
            BootedGame.StepUntil(() => !academe.activeSelf, "the last entry hidden");
            Assert.True(barracks.activeSelf);
            BootedGame.StepUntil(() => !barracks.activeSelf, "the first entry hidden");
            Assert.Null(Commands.FindActive("HomePanel/HideQueueBtn"));
            Assert.StartsWith("clicked", Commands.Run("click ShowQueueBtn"));
            BootedGame.StepUntil(() => barracks.activeSelf, "the first entry shown");
            Assert.False(academe.activeSelf);
            BootedGame.StepUntil(() => academe.activeSelf, "the last entry shown");
            Assert.NotNull(Commands.FindActive("HomePanel/HideQueueBtn"));
            Assert.Equal("1/2", desc.text);

            // the upgrade ended (sped up), what it opened over HOME (POWER, PLAYER_UPGRADE_CONTENT) closed
            mGame.SpeedUpBuilding(imperialCity);
            BootedGame.StepUntil(() => imperialCity.Level == level + 1 && desc.text == "0/2", "the upgrade ended");
            foreach (int id in mGame.Opened.Values.Where(id => !before.Contains(id)).ToList())
            {
                mGame.Close(id);
            }
        }

        // BuildingInfoEntry opens PLAYER_INFO on its building tab, listing the built buildings.
        [Fact]
        public void BuildingInfoEntryListsTheBuiltBuildings()
        {
            int id = mGame.Click("BuildingInfoEntry", "PLAYER_INFO");
            PlayerInfoViewData vd = mGame.ViewDataOf<PlayerInfoViewData>(id);
            Assert.Equal(2, (int)vd.Tabbar.SelectedIndex);
            int built = mGame.Get<BuildingService>().GetBuildedBuildings().Count;
            BootedGame.StepUntil(() => vd.BuildingInfo.BuildingList.DataList.Count == built, "the built buildings listed");
            Assert.Contains(vd.BuildingInfo.BuildingList.DataList, b => ((string)b.Name).StartsWith("皇城  Lv."));
            mGame.CloseBackHome(id);
        }

        // BuildPosEntry: at VIP 0 the player has the build queues BQU$queue opens (canOpenPosNumFx "return 2"), so it
        // offers to recharge for the VIP level that opens the next one (nextOpenPosVipLevelFx "return num").
        [Fact]
        public void BuildPosEntryAtTheQueuesOfTheVipLevelOffersToRecharge()
        {
            Assert.Equal(2, mGame.Get<BuildingService>().BuildingQueueNum);
            int id = mGame.Click("BuildPosEntry", "COMMON_OPERATION_PROMPT");
            CommonOperationPromptViewData vd = mGame.ViewDataOf<CommonOperationPromptViewData>(id);
            Assert.Equal("Building open next building pos vip level desc: 2", (string)vd.Desc);
            Assert.Equal(OperationPromptType.RECHARGE, (OperationPromptType)vd.Type);
            mGame.CloseBackHome(id);
        }
    }
}
