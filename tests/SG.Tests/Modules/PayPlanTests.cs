using Assets.Src.SG.M.MPayPlan;
using Player;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class PayPlanTests
    {
        private readonly GameAtHome mGame;

        public PayPlanTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void RechargeShowsWhatTheNextVipLevelNeedsAndVipBtnOpensVip()
        {
            int payPlan = mGame.Click("RechargeEntry", "PAY_PLAN");
            string tree = Commands.Tree();
            Assert.Contains("\"Vip privilege desc: 100 1 1\"", tree);
            Assert.Contains("\"0/100\"", tree);

            int vip = mGame.Click("VipBtn", "VIP");
            mGame.CloseBackHome(vip, payPlan);
        }

        [Fact]
        public void TheFirstPayPlanShowsItsAwardsAndItsRewardWaitsForTheFirstPay()
        {
            int payPlan = mGame.Click("RechargeEntry", "PAY_PLAN");
            Assert.NotNull(Commands.FindActive("PayPlanPanel/FirstChargeContainer"));
            Assert.False(mGame.Get<PayPlanService>().HasFinishFirstPayPlan());

            Assert.StartsWith("clicked", Commands.Run("click FirstPayPlanRewardBtn"));
            mGame.WaitFloat("First un recharge tip");
            mGame.CloseBackHome(payPlan);
        }

        [Fact]
        public void PaidBackShowsTodaysAmountAndItsRewardGoesOnceReceived()
        {
            // HOME's paid-back activity entry calls this while the server reports a paid-back
            mGame.Opened.Remove("PAID_BACK");
            mGame.Get<SGViewFacade>().OpenPaidBack();
            int paidBack = mGame.WaitEntered("PAID_BACK");
            Assert.Contains("\"Paid back desc: 0\"", Commands.Tree());
            Assert.True(mGame.Get<PayPlanService>().HasPaidBack());

            Assert.StartsWith("clicked", Commands.Run("click RewardBtn"));
            BootedGame.StepUntil(() => !mGame.Get<PayPlanService>().HasPaidBack(), "the paid-back received");
            BootedGame.StepUntil(() => GameObject.Find("RewardBtn") == null, "RewardBtn hidden");
            mGame.CloseBackHome(paidBack);
        }
    }
}
