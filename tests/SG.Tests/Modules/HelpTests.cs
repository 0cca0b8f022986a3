using System.Text.RegularExpressions;
using Assets.Src.SG.System;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class HelpTests
    {
        private readonly GameAtHome mGame;

        public HelpTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void HelpAndAssistantOpenFromHomeAndAssistantClosesItself()
        {
            mGame.Opened.Remove("HELP");
            Player.Commands.Run("click HelpEntry");
            int help = mGame.WaitEntered("HELP");
            // an item a help model (HLP$...), with its details
            string tree = Player.Commands.Tree();
            Assert.Contains("Title [active] \"角色属性\"", tree);
            Assert.Contains("Desc [active] \"其他建筑升级需要皇城达到相应等级。\"", tree);
            Assert.Contains("Title [active] \"VIP说明\"", tree);
            mGame.Views.CloseView(help);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(help));

            mGame.Opened.Remove("ASSISTANT");
            Player.Commands.Run("click AssisterEntry");
            int assistant = mGame.WaitEntered("ASSISTANT");
            Assert.StartsWith("clicked", Player.Commands.Run("click CloseBtn"));
            Engine.Step(60);
            Assert.False(mGame.Views.CheckViewActive(assistant));
        }

        // The assistant's tabs are its top menus (ASM$...); the second lists its menu groups with their menus, and a
        // menu leads where its params say (ASM$upgrade_imperial_city: the imperial city's BUILDING_UPGRADE), closing
        // the assistant.
        [Fact]
        public void TheAssistantsMenusLeadToTheirViews()
        {
            mGame.Opened.Remove("ASSISTANT");
            Player.Commands.Run("click AssisterEntry");
            int assistant = mGame.WaitEntered("ASSISTANT");
            Assert.StartsWith("clicked", Player.Commands.Run("click TabList/ItemTemplate"));
            Engine.Step(10);
            string tree = Player.Commands.Tree();
            Assert.Contains("Title [active] \"发展内政\"", tree);
            Assert.Contains("LinkText [active] \"挑战战役\"", tree);

            // a menu's link, as the player taps it
            string link = Regex.Match(tree, "LinkText \\[active\\] \"升级皇城\" (#\\d+)").Groups[1].Value;
            int upgrade = mGame.Click("LinkText" + link, "BUILDING_UPGRADE");
            Assert.Contains("NameText [active] \"皇城Lv.", Player.Commands.Tree());
            mGame.WaitClosed(assistant);
            mGame.CloseBackHome(upgrade);
        }
    }
}
