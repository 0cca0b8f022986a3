using Assets.Src.SG.M.MPlayer.View.Prestige;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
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
        // GainPrestigeBtn (PlayerPrestigePresenter.GainPrestige, what it calls) pays its silver and one of the award times
        // for its prestige.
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

            mGame.ViewDataOf<PlayerPrestigePresenter>(id).GainPrestige(item);
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.PRESTIGE) == prestige + 100, "the prestige gained");
            Assert.Equal(silver - 1000, resources.GetResourceNum(ResourcesType.SILVER));
            Assert.Equal(times - 1, resources.GetResourceNum(ResourcesType.OFFICE_AWARD_EXPLOIT_TIMES));
            mGame.CloseBackHome(id);
        }
    }
}
