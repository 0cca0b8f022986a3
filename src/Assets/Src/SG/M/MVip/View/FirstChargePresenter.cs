/*
 * Drives the first-charge popup. UpdateInfo reads the first FIRST_PAY_PLAN mission model, turns
 * its awards into grid data and sets which of the charge, claim and claimed buttons show.
 * GainAward asks the mission service for the reward. The success event is listened to only while
 * the view is active; it switches the buttons to the claimed state and marks the mission REWARDED
 * locally.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tips;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPayPlan;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using System.Linq;

using Assets.Src.SG;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MVip.View
{
    class FirstChargePresenter : Presenter
    {
        [Inject]
        FirstChargeViewData mFCVD;
        [Inject]
        TipsService mTS;
        [Inject]
        MissionService mMissionService;
        [Inject]
        ItemService mItemService;
        [Inject]
        PayPlanService mPayPlanService;
        [Inject]
        MissionEventGroup mMEG;
        public override void OnViewActivated()
        {
            // Registered here and removed in OnViewDeactivate, so the handler runs only between
            // activation and deactivation.
            mMEG.onMissionReceiveAwardSucc.AddHandler(ReceiveAwardSucc);
        }

        public override void OnViewDeactivate()
        {
            mMEG.onMissionReceiveAwardSucc.RemoveHandler(ReceiveAwardSucc);
        }

        private void ReceiveAwardSucc()
        {
            mFCVD.ShowChargeBtn.Value = false;
            mFCVD.ShowGainBtn.Value = false;
            mFCVD.ShowGainedBtn.Value = true;
            Mission mFCMItem;
            if (mMissionService.GetFirstMission(SGMissionType.FIRST_PAY_PLAN, out mFCMItem))
            {
                // Only the local mission object is updated; if no first-pay mission is found, the
                // buttons still switch to the claimed state.
                mFCMItem.Inner.UpdateState(MissionState.REWARDED);
            }
        }

        public void UpdateInfo()
        {
            var payPlan = mItemService.GetItemModels<MissionModel>(SGItemType.MISSION).Stream().Filter(i => i.MissionType == SGMissionType.FIRST_PAY_PLAN).GetFirst();
            var payPlanValue = payPlan.Value;
            var awards = payPlanValue.Awards.Stream().Map(i => mItemService.CreateAward(i)).ToList();
            // Each grid shows the award count as its right-hand text. FirstChargeView parses that
            // text back to a number when a grid is clicked, so it must stay a plain integer
            // string, e.g. a count of 20 becomes "20".
            mFCVD.Awards.RefreshDataList(awards, (data, award) =>
            {
                data.ShowEffect.Value = award.Model.IsShowGridEffect();
                data.SetItemID(award.Model.ItemID);
                data.SetBgNameByQuality(award.Model.GetQuality());
                data.HasRightDesc.Value = true;
                data.RightDesc.Value = award.Num.ToString();
            });
            mFCVD.ShowChargeBtn.Value = mPayPlanService.HasAcceptedFirstPayPlan();
            // Example: finished but not rewarded shows the claim button and hides the claimed one,
            // while rewarded hides the claim button and shows the claimed one.
            mFCVD.ShowGainBtn.Value = mPayPlanService.HasFinishFirstPayPlan() && !mPayPlanService.HasRewardedFirstPayPlan();
            mFCVD.ShowGainedBtn.Value = mPayPlanService.HasRewardedFirstPayPlan();
        }

        public void Charge()
        {
            ViewFacade.OpenPayPlan();
            CloseView();
        }

        public void GainAward()
        {
            Mission mMission;
            // Does nothing when no FIRST_PAY_PLAN mission is found.
            if (mMissionService.GetFirstMission(SGMissionType.FIRST_PAY_PLAN, out mMission))
            {
                 mMissionService.ReceiveAward(mMission.ItemID);
            }
        }

        public void CheckGoods(int itemID, long num)
        {
            mTS.ShowTips(itemID, num);
        }
    }
}
