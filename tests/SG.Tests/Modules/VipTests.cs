using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MVip.View;
using Player;
using SG.Tests.Common;
using UnityEngine;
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

        [Fact]
        public void BuyBtnBuysTheGiftOfTheVipLevelForItsCostAfterConfirming()
        {
            int vip = mGame.Click("VIPEntry", "VIP");
            // VIP_BUY_GIFT_NORMAL of VIP$0: 10 sycee
            Assert.Equal("10", (string)mGame.ViewDataOf<VipViewData>(vip).CostText);
            int box = mGame.Click("BuyBtn", "NORMAL_CONFIRM_BOX");
            Assert.Contains("\"Vip buy confirm tip: 10/0\"", Commands.Tree());
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(box);
            mGame.WaitFloat("Vip buy succ tip");
            Assert.True(mGame.Get<VipService>().GetVipGift(0).Buyed);
            BootedGame.StepUntil(() => GameObject.Find("BuyBtn") == null, "BuyBtn hidden");
            mGame.CloseBackHome(vip);
        }
    }
}
