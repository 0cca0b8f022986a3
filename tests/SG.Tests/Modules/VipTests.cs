using Player;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class VipTests
    {
        private readonly GameAtHome mGame;

        public VipTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void VipShowsTheLevelAndExpAndRechargeOpensPayPlan()
        {
            int vip = mGame.Click("VIPEntry", "VIP");
            string tree = Commands.Tree();
            Assert.Contains("\"Vip privilege title: 0\"", tree);
            Assert.Contains("\"0/100\"", tree);
            // exp still needed, the next level, its privilege
            Assert.Contains("\"Vip privilege desc: 100 1 1\"", tree);
            Assert.Contains("\"VIP0特权\"", tree);

            // VIP gives way to PAY_PLAN
            int payPlan = mGame.Click("RechargeBtn", "PAY_PLAN");
            SG.Tests.Common.BootedGame.StepUntil(() => !mGame.Views.CheckViewActive(vip), "VIP closed");
            mGame.CloseBackHome(payPlan);
        }

        [Fact]
        public void VipLeftAndRightGoRoundTheLevels()
        {
            int vip = mGame.Click("VIPEntry", "VIP");
            Commands.Run("click LeftBtn");
            string tree = Commands.Tree();
            Assert.Contains("\"Vip privilege title: 3\"", tree);
            Assert.Contains("\"VIP3特权\"", tree);
            Commands.Run("click RightBtn");
            Commands.Run("click RightBtn");
            tree = Commands.Tree();
            Assert.Contains("\"Vip privilege title: 1\"", tree);
            Assert.Contains("\"VIP1特权\"", tree);
            mGame.CloseBackHome(vip);
        }
    }
}
