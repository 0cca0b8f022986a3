/*
 * Drives a popup for one opening-activity mission's reward box. On load it reads the mission model
 * passed in args and writes progress text, button text and the award grid into the shared view
 * data. While the view is active, it listens for the award-success event and switches the button
 * to the rewarded state, so a claim's result arrives through that event rather than through
 * Reward. A lock field keeps a second claim from starting while one is pending.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.System;
using System.Collections.Generic;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSActivityBoxAwardPresenter : Core.Framework.Presenter
    {
        [Inject(false)]
        OSActivityBoxAwardViewData mViewData;
        [Inject(false)]
        MissionService mMissionService;
        [Inject(false)]
        ItemService mItemService;
        [Inject(false)]
        ActivityService mActivityService;
        [Inject(false)]
        MissionEventGroup mMEG;
        [Inject(false)]
        PlayerService mPlayerService;

        LogionGoalMissionModel mMissionModel;
        bool mReceiveAwardLock;

        public override void OnViewLoaded(object[] args)
        {
            var loginDay = mPlayerService.Player.LoginDayNum <= 7 ? mPlayerService.Player.LoginDayNum : 7;
            mMissionModel = (LogionGoalMissionModel)args[0];

            Mission mission;
            var btnText = "OSACTIVITY_REWARD_BTN_TEXT".GetLan();
            // A mission the service still holds shows live progress from its first condition, so
            // the condition list must be non-empty; it is claimable only once finished. A mission
            // the service no longer returns shows as already rewarded: both progress numbers use
            // the expected value (e.g. 30 and 30) and the button is disabled.
            if (mMissionService.GetMission(mMissionModel.ItemID, out mission))
            {
                var condition = mission.ConditionList[0];
                mViewData.RewardDesc.Value = "OSACTIVITY_REWARD_DESC".GetLan()
                    .Formatx(condition.ShowCurrent, condition.ShowExpect);
                mViewData.CanClickRewardBtn.Value = mission.IsFinished;
            }
            else
            {
                btnText = "OSACTIVITY_REWARDED_BTN_TEXT".GetLan();
                mViewData.RewardDesc.Value = "OSACTIVITY_REWARD_DESC".GetLan()
                    .Formatx(mMissionModel.ConditionExpectVal, mMissionModel.ConditionExpectVal);
                mViewData.CanClickRewardBtn.Value = false;
            }

            mViewData.RewardBtnText.Value = btnText;
            mViewData.ShowRewardBtn.Value = loginDay <= 7;

            var awards = mItemService.CreateAwardList(mMissionModel.Awards);
            mViewData.AwardList.RefreshDataList<Award>(awards
                , (vd, award) =>
                {
                    vd.Update(award);
                });
        }

        public override void OnViewActivated()
        {
            // The handler is added here and removed on deactivate, so it runs only while the view
            // is active and is not stacked across activations.
            mMEG.onMissionReceiveAwardSucc.AddHandler(OnMissionReceiveAwardSucc);
        }

        public override void OnViewDeactivate()
        {
            mMEG.onMissionReceiveAwardSucc.RemoveHandler(OnMissionReceiveAwardSucc);
        }

        void OnMissionReceiveAwardSucc()
        {
            mViewData.RewardBtnText.Value = "OSACTIVITY_REWARDED_BTN_TEXT".GetLan();
            mViewData.CanClickRewardBtn.Value = false;
        }

        public IEnumerator<Yieldable> Reward()
        {
            if (mReceiveAwardLock)
                 yield break;

            mReceiveAwardLock = true;
            yield return mMissionService.ReceiveAward(mMissionModel.ItemID);
            mReceiveAwardLock = false;
        }
    }
}
