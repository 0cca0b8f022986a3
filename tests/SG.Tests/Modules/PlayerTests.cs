using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.View;
using Assets.Src.SG.M.MPlayer.View.LeaderShip;
using Assets.Src.SG.M.MPlayer.View.Prestige;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using System.Text.RegularExpressions;
using Player;
using SG.Tests.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class PlayerTests
    {
        private readonly GameAtHome mGame;

        public PlayerTests(GameAtHome game)
        {
            mGame = game;
        }

        // HOME's PlayerInfoEntry opens PLAYER_INFO on its first tab: the role as created (named, female) at its level.
        [Fact]
        public void PlayerInfoEntryShowsTheRoleAsCreated()
        {
            int id = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            Assert.Equal(GameAtHome.ROLE_NAME, Commands.FindActive("InfoPanel/NameText").GetComponent<Text>().text);
            Assert.Equal("Lv." + mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.Level, Commands.FindActive("InfoPanel/LevelText").GetComponent<Text>().text);
            Assert.NotNull(Commands.FindActive("InfoPanel/Female"));
            Assert.Null(Commands.FindActive("InfoPanel/Male"));
            mGame.CloseBackHome(id);
        }

        // The tab bar's rows all carry the template's name: the second tab (the third ItemTemplate of the list, the
        // first being the template itself) shows the skills.
        [Fact]
        public void TheSecondTabRowShowsTheSkillTab()
        {
            int id = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            Assert.StartsWith("clicked", Commands.Run("click PlayerInfoPanel/Tabbar/TabList/ItemTemplate#3"));
            BootedGame.StepUntil(() => Commands.FindActive("PlayerInfoPanel/TabContent1") != null, "the skill tab shown");
            Assert.Null(Commands.FindActive("PlayerInfoPanel/TabContent0"));
            mGame.CloseBackHome(id);
        }

        [Fact]
        public void ProsperityInfoShowsThisAndTheNextProsperityLevel()
        {
            int info = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            int id = mGame.Click("ProsperityInfoBtn", "PROSPERITY_INFO");
            string tree = Commands.Tree();
            Assert.Contains("\"Player prosperity level desc: 1 0 <color=#00FF00FF>+50</color>\"", tree);
            Assert.Contains("\"Player prosperity level desc: 2 1000 <color=#00FF00FF>+100</color>\"", tree);
            mGame.CloseBackHome(id, info);
        }

        // PLAYER_INFO's OpenPrestigeBtn opens PRESTIGE_INFO on the prestige levels (PRESTIGE_LEVEL models); an item's
        // GainPrestigeBtn pays its silver and one of the award times for its prestige.
        [Fact]
        public void GainingPrestigePaysSilverForIt()
        {
            ResourcesService resources = mGame.Get<ResourcesService>();
            long silver = resources.GetResourceNum(ResourcesType.SILVER);
            long prestige = resources.GetResourceNum(ResourcesType.PRESTIGE);
            long times = resources.GetResourceNum(ResourcesType.OFFICE_AWARD_EXPLOIT_TIMES);
            mGame.Opened.Remove("PRESTIGE_INFO");
            mGame.Get<SGViewFacade>().OpenPrestigeInfo();
            int id = mGame.WaitEntered("PRESTIGE_INFO");
            PlayerPrestigeLevelViewData item = mGame.ViewDataOf<PlayerPrestigeViewData>(id).List.DataList[0];
            Assert.Equal(1000, item.CostNum.Value);

            Assert.StartsWith("clicked", Commands.Run("click ItemTemplate/GainPrestigeBtn"));
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.PRESTIGE) == prestige + 1000, "the prestige gained");
            Assert.Equal(silver - 1000, resources.GetResourceNum(ResourcesType.SILVER));
            Assert.Equal(times - 1, resources.GetResourceNum(ResourcesType.OFFICE_AWARD_EXPLOIT_TIMES));
            mGame.CloseBackHome(id);
        }

        // PLAYER_INFO's ChangeNameBtn opens PLAYER_RENAME; the typed name, once its cost in gold is confirmed, is the
        // role's new name, and the gold is paid.
        [Fact]
        public void RenamingTheRoleSendsTheTypedNameAndPaysGold()
        {
            PlayerService players = mGame.Get<PlayerService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            long gold = resources.GetResourceNum(ResourcesType.GOLD);
            long cost = 100L * (players.Player.RenameTimes + 1);
            int info = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            int rename = mGame.Click("ChangeNameBtn", "PLAYER_RENAME");
            Commands.Run("type Name 曹操");
            int confirm = mGame.Click("ConfirmBtn", "NORMAL_CONFIRM_BOX");
            Commands.Run("click SureBtn");
            BootedGame.StepUntil(() => players.Player.Name == "曹操", "the role renamed");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.GOLD) == gold - cost, "the gold paid");
            mGame.CloseBackHome(confirm, rename, info);
            players.Rename(GameAtHome.ROLE_NAME, players.Player.Gender); // the other tests know the role by its first name
            BootedGame.StepUntil(() => players.Player.Name == GameAtHome.ROLE_NAME, "the first name back");
        }

        // PLAYER_INFO's building tab: BuyBtn asks to confirm the auto-build's price (BQU$queue's plan: 500 sycee).
        [Fact]
        public void BuyingTheAutoBuildAsksForItsPrice()
        {
            int info = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            Assert.StartsWith("clicked", Commands.Run("click PlayerInfoPanel/Tabbar/TabList/ItemTemplate#4"));
            int confirm = mGame.Click("PlayerInfoPanel/BuyBtn", "NORMAL_CONFIRM_BOX");
            Assert.Equal("Player build auto build buy info: 500", Commands.FindActive("NormalConfirmBox/ContentText").GetComponent<Text>().text);
            mGame.CloseBackHome(confirm, info);
        }

        // PLAYER_INFO's HeadIcon opens HEAD_SETTINGS on its two tabs; a head picked and SureBtn show it for the player.
        [Fact]
        public void AHeadPickedIsSetForThePlayer()
        {
            int info = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            int heads = mGame.Click("HeadIcon", "HEAD_SETTINGS");
            // the normal heads' second row (HEA$head_2), the third HeadItem of HEAD_SETTINGS (the first is the panel's own
            // catcher), by the number the tree gives it
            MatchCollection items = null;
            BootedGame.StepUntil(delegate
            {
                string tree = Commands.Tree();
                items = Regex.Matches(tree.Substring(tree.IndexOf("HEAD_SETTINGS")), @"HeadItem \[active\]( #\d+)?");
                return items.Count >= 3;
            }, "the heads listed");
            Commands.Run("click HeadItem" + items[2].Groups[1].Value.Trim());
            Commands.Run("click SureBtn");
            BootedGame.StepUntil(() => mGame.Get<PlayerService>().Player.Head == 1053000002, "the head set");
            mGame.CloseBackHome(heads, info);
        }

        // PLAYER_INFO's GainOfficePrestigeBtn, confirmed, promotes the office for the next office's prestige (gained on
        // PRESTIGE_INFO as needed).
        [Fact]
        public void PromotionSpendsPrestigeForTheNextOffice()
        {
            PlayerService players = mGame.Get<PlayerService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            Assert.Equal("士卒", players.Office.Name);
            while (resources.GetResourceNum(ResourcesType.PRESTIGE) < 2000)
            {
                long prestige = resources.GetResourceNum(ResourcesType.PRESTIGE);
                mGame.Opened.Remove("PRESTIGE_INFO");
                mGame.Get<SGViewFacade>().OpenPrestigeInfo();
                int prl = mGame.WaitEntered("PRESTIGE_INFO");
                Commands.Run("click ItemTemplate/GainPrestigeBtn");
                BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.PRESTIGE) > prestige, "prestige gained");
                mGame.CloseBackHome(prl);
            }
            long before = resources.GetResourceNum(ResourcesType.PRESTIGE);
            int info = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            int confirm = mGame.Click("GainOfficePrestigeBtn", "NORMAL_CONFIRM_BOX");
            Commands.Run("click SureBtn");
            BootedGame.StepUntil(() => players.Office.Name == "校尉", "the office promoted");
            Assert.Equal(before - 2000, resources.GetResourceNum(ResourcesType.PRESTIGE));
            mGame.CloseBackHome(confirm, info);
        }

        // PLAYER_INFO's UpgradeLeaderShipBtn raises the leadership one level for its silver (LDS$leadership's plan), and
        // its soldiers to the level's (PLAYER_LEADER_SHIP_ADD_SOILDER_NUM_LUA: 100 a level).
        [Fact]
        public void UpgradingTheLeadershipPaysSilverForItsSoldiers()
        {
            PlayerService players = mGame.Get<PlayerService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            int level = players.Player.LeaderShip.Level;
            long silver = resources.GetResourceNum(ResourcesType.SILVER);
            int info = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            Commands.Run("click UpgradeLeaderShipBtn");
            BootedGame.StepUntil(() => players.Player.LeaderShip.Level == level + 1, "the leadership upgraded");
            Assert.Equal(silver - 1000 * (level + 1), resources.GetResourceNum(ResourcesType.SILVER));
            PlayerLeaderShipViewData vd = mGame.ViewDataOf<PlayerInfoViewData>(info).DetailInfo.LeaderShipViewData;
            BootedGame.StepUntil(() => (string)vd.SoilderNum == "Player leader ship soilder num: <color=#00FF00FF>+" + 100 * (level + 1) + "</color>",
                "the upgraded leadership's soldiers");
            mGame.CloseBackHome(info);
        }

        // A leadership upgrade above the player's level is refused with what lacks: the lord's level, not the lord's
        // name (ACTION_RESULT_DEMAND_PROMPT_DESC_LUA on PLAYER_LEVEL_GE: "主公等级不足 (level/needed)").
        [Fact]
        public void ALeadershipUpgradeAboveThePlayersLevelIsRefusedForTheLordsLevel()
        {
            PlayerService players = mGame.Get<PlayerService>();
            int info = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            while (players.Player.LeaderShip.Level <= players.Player.Level)
            {
                int level = players.Player.LeaderShip.Level;
                Commands.Run("click UpgradeLeaderShipBtn");
                BootedGame.StepUntil(() => players.Player.LeaderShip.Level == level + 1, "the leadership upgraded");
            }
            mGame.Opened.Remove("FLOAT");
            Commands.Run("click UpgradeLeaderShipBtn");
            mGame.WaitClosed(mGame.WaitFloat("主公等级不足 (" + players.Player.Level + "/" + players.Player.LeaderShip.Level + ")"));
            mGame.CloseBackHome(info);
        }
    }
}
