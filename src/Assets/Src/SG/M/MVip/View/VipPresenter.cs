/*
 * Presenter for the VIP screen that turns VipService state into VipViewData. The player browses
 * gift levels with Left and Right, which wrap around 0..TopLevel. Every change, load or VIP update
 * rebuilds all fields through UpdateInfo. Buying goes through VipService.BuyGift, whose success
 * raises onVipChanged, and the presenter listens to that event only while the view is active.
 */
using System.Collections.Generic;
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MVip.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.M.MVip.View
{
    internal class VipPresenter : Presenter
    {
        [Inject(false)]
        private VipViewData mViewData;

        [Inject(false)]
        private VipService mVipService;

        [Inject(false)]
        private ItemService mItemService;

        [Inject(false)]
        private VipEventGroup mVEG;

        public void OpenRechargeView()
        {
            ViewFacade.OpenPayPlan();
            CloseView();
        }

        public void BuyVip()
        {
            mVipService.BuyGift(mVipService.GetVipGift(mViewData.SelectedLevel.Value).ItemID);
        }

        /// <summary>
        /// Steps the browsed level down and wraps below zero to the top: with TopLevel 10, level 0
        /// becomes -1 + 11 = 10.
        /// </summary>
        public void Left()
        {
            int selectedLevel = mViewData.SelectedLevel.Value;
            selectedLevel--;
            if (selectedLevel < 0)
            {
                selectedLevel += mVipService.TopLevel + 1;
            }
            mViewData.SelectedLevel.Value = selectedLevel;
            UpdateInfo();
        }

        /// <summary>
        /// Steps up and wraps past the top to zero: with TopLevel 10, level 10 becomes 11 - 11 = 0.
        /// </summary>
        public void Right()
        {
            int selectedLevel = mViewData.SelectedLevel.Value;
            selectedLevel++;
            if (selectedLevel > mVipService.TopLevel)
            {
                selectedLevel -= mVipService.TopLevel + 1;
            }
            mViewData.SelectedLevel.Value = selectedLevel;
            UpdateInfo();
        }

        private void UpdateInfo()
        {
            Vip vip = mVipService.Vip;
            mViewData.Level.Value = "vip" + vip.VipLevel.ToString();

            // Float division gives a fraction from integer exp, so 300 of 500 gives 0.6 with the
            // label "300/500".
            mViewData.ExpBar.Update(((float)vip.Exp) / vip.MaxExp, vip.Exp + "/" + vip.MaxExp);

            if (vip.VipLevel == mVipService.TopLevel)
            {
                mViewData.BuyInfo.Value = CommonExtensions.GetLan("VIP_TOP_LEVEL_INFO");
            }
            else
            {
                // Passes the remaining exp and then the next level twice: level 2 with 300 of 500
                // exp gives 200, 3, 3.
                mViewData.BuyInfo.Value = CommonExtensions.GetLan("VIP_PRIVILEGE_DESC").Formatx(
                    vip.MaxExp - vip.Exp,
                    vip.VipLevel + 1,
                    vip.VipLevel + 1
                );
            }

            VipGift gift = mVipService.GetVipGift(mViewData.SelectedLevel.Value);
            int nextLevel = gift.VipLevel + 1;

            // Clamping makes the top level compare with itself, so every row there counts as
            // unchanged.
            if (nextLevel > mVipService.TopLevel)
            {
                nextLevel = mVipService.TopLevel;
            }

            mViewData.SelectedLevelInfo.Value = gift.Title;
            mViewData.CurLevel.Value = "vip" + gift.VipLevel;
            mViewData.NextLevel.Value = "vip" + nextLevel;

            mViewData.Contents.RefreshDataList(gift.PrivilegeDescList, (data, str) =>
            {
                data.Desc.Value = str;
            });

            VipGift nextGift = mVipService.GetVipGift(nextLevel);

            // Rows were built from the description list, so each row index must also exist in both
            // value lists. Equal values pick one icon name and different values pick the other.
            mViewData.Contents.ForEach((data, index) =>
            {
                data.CurValue.Value = gift.PrivilegeValueList[index];
                data.NextValue.Value = nextGift.PrivilegeValueList[index];

                if (data.CurValue.Value == data.NextValue.Value)
                {
                    data.ChangeIconName.Value = "bijiao_chiping";
                }
                else
                {
                    data.ChangeIconName.Value = "bijiao_zengjia";
                }
            });

            mViewData.AwardDesc.Value = gift.Model.AwardDesc;

            IList<Award> awardList = mItemService.CreateAwardList(gift.Model.Awards);
            mViewData.Awards.RefreshDataListAsync(awardList, (_vd, award) =>
            {
                _vd.Update(award);
            });

            // The shown cost is the expected value of the first cost demand left after keeping
            // only COST_DEMAND_GE results.
            var result = mItemService.TryToDoAction(LocalAction.VIP_BUY_GIFT_NORMAL, gift.Model);
            result.FilterIn(SGDemandType.COST_DEMAND_GE);
            mViewData.CostText.Value = result.GetFirstCostDemandResult().ExpectValue.ToString();

            mViewData.Buyed.Value = gift.Buyed;
        }

        public override void OnViewLoaded(object[] args)
        {
            // Browsing starts at the player's own VIP level.
            mViewData.SelectedLevel.Value = mVipService.VipLevel;
            UpdateInfo();
        }

        public override void OnViewActivated()
        {
            // The handler is removed again on deactivate, so only an active view refreshes. Every
            // trigger of the event shows the success tip and rebuilds the screen.
            mVEG.onVipChanged.AddHandler(OnVipChanged);
        }

        public override void OnViewDeactivate()
        {
            mVEG.onVipChanged.RemoveHandler(OnVipChanged);
        }

        private void OnVipChanged()
        {
            ViewFacade.OpenPrompt(CommonExtensions.GetLan("VIP_BUY_SUCC_TIP"));
            UpdateInfo();
        }
    }
}
