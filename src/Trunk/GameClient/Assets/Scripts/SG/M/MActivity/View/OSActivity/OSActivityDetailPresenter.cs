/*
 * Drives a choose-one reward popup for a mission whose item id comes from local config. It fills
 * the reward list, lets the player mark one award, then requests that award from the mission
 * service. Selecting and confirming work only while the mission exists and is unrewarded, and the
 * view closes when the service reports success.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSActivityDetailPresenter : Core.Framework.Presenter
    {
        [Inject(false)]
        OSActivityDetailViewData mViewData;
        [Inject(false)]
        ItemService mItemService;
        [Inject(false)]
        MissionService mMissionService;

        int mMissionItemID;
        bool mLock;
        int mRewardItemID;

        public override void OnViewLoaded(object[] args)
        {
            mMissionItemID = (int)Local.Ins["OSACTIVITY_SEVEN_DAY_ITEMID"];
            var model = mItemService.GetItemModel<LogionGoalMissionModel>(mMissionItemID);
            Mission mission;
            mMissionService.GetMission(mMissionItemID, out mission);
            // A missing mission and an already rewarded one both disable confirm, which also makes
            // SelectAward ignore clicks.
            mViewData.CanClickConfirm.Value = mission.IsNotNull() && !mission.IsRewarded;
            mViewData.RewardDesc.Value = model.ProgressDesc;

            mViewData.AwardList.RefreshDataList<AwardModel>(model.Awards, (vd, award) =>
            {
                vd.Selected.Value = false;
                vd.Award.Update(mItemService.CreateAward(award));
            });
        }

        public IEnumerator<Yieldable> ReceiveAward()
        {
            bool hasSelect = false;
            foreach (var item in mViewData.AwardList.DataList)
            {
                if (item.Selected)
                {
                    hasSelect = true;
                    break;
                }
            }

            // Without a selection, a prompt is shown instead. With one, mLock blocks overlapping
            // requests until the service call yields back.
            if (hasSelect)
            {
                if (mLock)
                    yield break;

                mLock = true;
                yield return mMissionService.ReceiveAwardWith(mMissionItemID, mRewardItemID, b =>
                {
                    if (b)
                        CloseView();
                });
                mLock = false;
            }
            else
            {
                ViewFacade.OpenPrompt("OSACTIVITY_SEVEN_DAY_UN_SELECT_TIP".GetLan());
            }
        }

        public void SelectAward(int itemID)
        {
            if (mViewData.CanClickConfirm)
            {
                foreach (var item in mViewData.AwardList.DataList)
                {
                    // Marks only the entry whose item id matches and clears the rest, recording
                    // the matched id for ReceiveAward. An id that matches nothing clears every
                    // selection, so ReceiveAward then prompts instead of sending.
                    item.Selected.Value = itemID == (int)item.Award.ItemGrid.ItemID;
                    if (item.Selected)
                    {
                        mRewardItemID = (int)item.Award.ItemGrid.ItemID;
                    }
                }
            }
        }
    }
}
