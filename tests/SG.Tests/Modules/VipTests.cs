/*
 * Checks the VIP view and VIP gift purchases against the shared Home fixture and its in-process
 * game server. The first three tests click through the client views and read the rendered tree as
 * text, so they rely on the player being at VIP 0 with 0 of 100 exp. The last test talks to the
 * server directly as a separate peer and changes that peer's level and resources.
 */
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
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
            // Click returns the id of the view it waited to enter, and each test closes back to
            // HOME so that the next one starts there.
            int vip = mGame.Click("VIPEntry", "VIP");
            string tree = Commands.Tree();
            Assert.Contains("\"Vip privilege title: 0\"", tree);
            Assert.Contains("\"0/100\"", tree);
            // exp still needed, the next level, its privilege
            Assert.Contains("\"Vip privilege desc: 100 1 1\"", tree);
            Assert.Contains("\"VIP0特权\"", tree);

            // VIP gives way to PAY_PLAN
            int payPlan = mGame.Click("RechargeBtn", "PAY_PLAN");
            // Opening PAY_PLAN closes VIP instead of stacking over it, so PAY_PLAN is the only
            // view left to close.
            SG.Tests.Common.BootedGame.StepUntil(() => !mGame.Views.CheckViewActive(vip), "VIP closed");
            mGame.CloseBackHome(payPlan);
        }

        [Fact]
        public void VipLeftAndRightGoRoundTheLevels()
        {
            int vip = mGame.Click("VIPEntry", "VIP");
            // The levels wrap around: Left from VIP 0 lands on 3, and two Rights then go from 3 to
            // 0 to 1.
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
            ResourcesService res = mGame.Get<ResourcesService>();
            long sycee = res.GetResourceNum(ResourcesType.SYCEE), silver = res.GetResourceNum(ResourcesType.SILVER);
            int vip = mGame.Click("VIPEntry", "VIP");
            // VIP_BUY_GIFT_NORMAL of VIP$0: 10 sycee
            Assert.Equal("10", (string)mGame.ViewDataOf<VipViewData>(vip).CostText);
            int box = mGame.Click("BuyBtn", "NORMAL_CONFIRM_BOX");
            Assert.Contains("\"Vip buy confirm tip: 10/0\"", Commands.Tree());
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(box);
            mGame.WaitFloat("Vip buy succ tip");
            // Buyed is already set when the float shows, but BuyBtn is hidden and the silver
            // arrives some steps later, so those need waits.
            Assert.True(mGame.Get<VipService>().GetVipGift(0).Buyed);
            BootedGame.StepUntil(() => GameObject.Find("BuyBtn") == null, "BuyBtn hidden");
            // its cost taken, VIP$0's 1000 silver given
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.SILVER) == silver + 1000, "the gift's silver");
            Assert.Equal(sycee - 10, res.GetResourceNum(ResourcesType.SYCEE));
            mGame.CloseBackHome(vip);
        }

        // A gift above the player's VIP level is refused by the server too (the client asks only at its level); at VIP 1
        // VIP$1's is sold for its 20 sycee and gives 2000 silver, with the VIP level kept; once only.
        [Fact]
        public void AGiftAboveTheVipLevelIsRefusedAndAtItsLevelSoldOnce()
        {
            GameServer.Session peer = mGame.Peer("vip-gift", "贵宾");
            GameServer.PlayerRecord p = peer.Player;
            // Asked before GrantVip raises the peer to VIP 1, this gift is refused.
            Assert.Equal(GameServer.Answers.NOT_GAINABLE, mGame.Ask(peer, VipRemoteService.P_BuyGift, 1201000002).ResultCode);
            mGame.Server.GrantVip("贵宾", 1);
            // These are read from the server's record after the grant, so the differences checked
            // below come from the purchase alone.
            long sycee = p.Resources[(int)ResourcesType.SYCEE], silver = p.Resources[(int)ResourcesType.SILVER];
            var bought = mGame.Ask(peer, VipRemoteService.P_BuyGift, 1201000002);
            Assert.Equal(0, bought.ResultCode);
            Assert.Equal(1, bought.GetBody<Assets.Src.SG.Server.DTO.VipDTO>().level);
            Assert.Equal(sycee - 20, p.Resources[(int)ResourcesType.SYCEE]);
            Assert.Equal(silver + 2000, p.Resources[(int)ResourcesType.SILVER]);
            // A second purchase of the same gift is refused, so each gift sells only once.
            Assert.Equal(GameServer.Answers.NOT_GAINABLE, mGame.Ask(peer, VipRemoteService.P_BuyGift, 1201000002).ResultCode);
            // With the record's sycee forced to 5, gift 1201000001 is refused with NOT_ENOUGH.
            p.Resources[(int)ResourcesType.SYCEE] = 5;
            Assert.Equal(GameServer.Answers.NOT_ENOUGH, mGame.Ask(peer, VipRemoteService.P_BuyGift, 1201000001).ResultCode);
        }
    }
}
