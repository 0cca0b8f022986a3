/*
 * Tests that drive the shared game at HOME (the "Home" collection's GameAtHome) through the GAIN
 * view. One test opens GAIN and checks that its VIPBtn and ResBtn open the VIP and
 * WAREHOUSE_RESERVE views. The other buys and uses a row's shop goods and checks that the row
 * shows the gain's time left.
 */
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class GainTests
    {
        private readonly GameAtHome mGame;

        public GainTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void GainOpensFromHomeAndItsButtonsOpenVipAndResources()
        {
            int gain = mGame.Click("GainEntry", "GAIN");
            // a row for each gain model (GAI$city_protected), not in use
            Assert.Contains("\"免战期间城池不受攻击\"", Player.Commands.Tree());
            // Dropping the code first makes WaitEntered wait for the view this click opens, not
            // for an id kept from an earlier VIP entry.
            mGame.Opened.Remove("VIP");
            Player.Commands.Run("click VIPBtn");
            int vip = mGame.WaitEntered("VIP");
            mGame.Views.CloseView(vip);
            Engine.Step(30);
            mGame.Opened.Remove("WAREHOUSE_RESERVE");
            Player.Commands.Run("click ResBtn");
            int res = mGame.WaitEntered("WAREHOUSE_RESERVE");
            mGame.Views.CloseView(res);
            mGame.Views.CloseView(gain);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(gain));
        }

        // A gain row's UseBtn opens MORE_GOODS_USED with its shop goods (GAI$city_protected: SGO$city_protected_8h); the
        // goods bought (Operation1Btn, confirmed) and used (OperationBtn) start the gain: its row shows its time left.
        [Fact]
        public void AGainsUseBtnBuysAndUsesItsGoods()
        {
            // The goods MORE_GOODS_USED lists come from the normal shop, so it must be fully read
            // before UseBtn is clicked.
            mGame.WaitNormalShop();
            int gain = mGame.Click("GainEntry", "GAIN");
            int more = mGame.Click("ItemTemplate/UseBtn", "MORE_GOODS_USED");
            Assert.Contains("NameText [active] \"免战牌(8小时)\"", Player.Commands.Tree());
            int box = mGame.Click("ItemTemplate/Operation1Btn", "NORMAL_CONFIRM_BOX");
            Player.Commands.Run("click SureBtn");
            mGame.WaitClosed(box);
            BootedGame.StepUntil(() => Player.Commands.FindActive("ItemTemplate/OperationBtn") != null, "the goods bought");
            Player.Commands.Run("click ItemTemplate/OperationBtn");
            BootedGame.StepUntil(() => Player.Commands.FindActive("ItemTemplate/CdBar") != null, "the gain started");
            // Just after an 8-hour gain starts, less than eight hours are left, so its text begins
            // 07h59m.
            Assert.StartsWith("07h59m", Player.Commands.FindActive("ItemTemplate/CdBar/Desc").GetComponent<UnityEngine.UI.Text>().text);
            // Closed topmost first: MORE_GOODS_USED lies over GAIN.
            mGame.CloseBackHome(more, gain);
        }
    }
}
