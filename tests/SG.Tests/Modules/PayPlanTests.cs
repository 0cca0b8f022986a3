using System.Reflection;
using Assets.Src.SG.M.MPayPlan;
using Assets.Src.SG.M.MPayPlan.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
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

        // A new account has paid nothing, so there is nothing to pay back: HOME opens no PAID_BACK.
        [Fact]
        public void ANewAccountHasNoPaidBack()
        {
            Assert.False(mGame.Get<PayPlanService>().HasPaidBack());
            Assert.False(mGame.Opened.ContainsKey("PAID_BACK"));
        }

        // A pay plan's PayPlanBtn (the last row: PAY$gold_60, ￥6) orders it from the game server and hands the order to
        // the channel, which does not pay: VIP and sycee stay as they were, and a second try is ordered and handed on too.
        [Fact]
        public void APayIsOrderedAndStaysUnpaidAndASecondPayStillGoes()
        {
            AuthService auth = mGame.Get<AuthService>();
            FieldInfo current = typeof(AuthService).GetField("mCurrPayPlan", BindingFlags.NonPublic | BindingFlags.Instance);
            ResourcesService resources = mGame.Get<ResourcesService>();
            long sycee = resources.GetResourceNum(ResourcesType.SYCEE);
            int payPlan = mGame.Click("RechargeEntry", "PAY_PLAN");
            for (int i = 0; i < 2; i++)
            {
                current.SetValue(auth, null);
                Assert.StartsWith("clicked", Commands.Run("click ItemTemplate/PayPlanBtn"));
                // DoPay names the plan just before ChannelPay
                BootedGame.StepUntil(() => current.GetValue(auth) != null, "the order handed to the channel");
                Assert.Equal("PAY$gold_60", ((PayPlanModel)current.GetValue(auth)).Alias);
            }
            Engine.Step(30);
            Assert.Equal(0, mGame.Get<VipService>().VipLevel);
            Assert.Equal(sycee, resources.GetResourceNum(ResourcesType.SYCEE));
            mGame.CloseBackHome(payPlan);
        }
    }
}
