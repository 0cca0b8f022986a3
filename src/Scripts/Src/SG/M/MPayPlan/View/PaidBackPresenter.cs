/*
 * Fills the paid-back pop-up from PayPlanService and forwards the claim request to it. While the
 * view is active, it listens for a successful claim and then hides the reward button.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MPayPlan.Domain;
using FF.Common;
using FF.IOC.Injection;
using UnityEngine;

namespace Assets.Src.SG.M.MPayPlan.View
{
    class PaidBackPresenter : Presenter
    {
        [Inject(false)]
        private PaidBackViewData mViewData;

        [Inject(false)]
        private PayPlanService mPayPlanService;

        [Inject(false)]
        private PayPlanEventGroup mPPEG;

        public PaidBackPresenter()
        {
        }

        public override void OnViewActivated()
        {
            mViewData.ShowRewardBtn.Value = true;
            // Subscribing here and unsubscribing in OnViewDeactivate keeps the handler registered
            // only while the view is active.
            mPPEG.onReceivePaidBackSucc.AddHandler(OnReceivePaidBackSucc);
        }

        public override void OnViewDeactivate()
        {
            mPPEG.onReceivePaidBackSucc.RemoveHandler(OnReceivePaidBackSucc);
        }

        private void OnReceivePaidBackSucc()
        {
            mViewData.ShowRewardBtn.Value = false;
        }

        public override void OnViewEntered(object[] args)
        {
            // Expects HasPaidBack to be true when the view is entered, because Amount and
            // AwardList are read from the result directly.
            PaidBack paidBack = mPayPlanService.GetPaidBack();
            mViewData.PaidBackDesc.Value = FFExtensions.Formatx("PAID_BACK_DESC".GetLan(), paidBack.Amount);
            mViewData.AwardList.RefreshDataList(paidBack.AwardList, (AwardGridViewData vd, Award award) =>
            {
                vd.Update(award);
            });
        }

        public void ReceivePaidBack()
        {
            mPayPlanService.ReceivePaidBack();
        }
    }
}
