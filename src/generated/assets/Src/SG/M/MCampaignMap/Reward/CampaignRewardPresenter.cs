/*
 * Prepares and drives the chapter star-reward popup. OnViewEnter reads the chapter ID and reward
 * type from the view arguments, and Init fills the view data from that chapter and its reward box.
 * GainReward asks the campaign service to claim the reward. The view closes when the campaign
 * event group reports a gained reward.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using IOC = FF.IOC.Injection;

namespace Assets.Src.SG.M.MCampaignMap.Reward
{
    internal class CampaignRewardPresenter : Presenter
    {
        [IOC.Inject]
        private CampaignRewardViewData mViewData;
        [IOC.Inject]
        private CampaignService mCampaignService;
        [IOC.Inject]
        private ItemService mItemService;
        [IOC.Inject]
        private CampaignEventGroup mCampaignEG;  

        public void Init(int chapterItemID, CampaignActionType type)
        {
            mViewData.ChapterItemID.Value = chapterItemID;
            mViewData.ActionType.Value = type;
            var chapter = mCampaignService.GetChapter(chapterItemID);
            var box = mCampaignService.GetBox(chapterItemID, type);
            // The reward is claimable only if the box is still gainable and the chapter has enough
            // stars. For example, 8 stars against a box needing 10 gives false. In that case the
            // button text below still shows the reward label, but the button is disabled.
            mViewData.CanGain.Value = box.CanGain && chapter.Star >= box.Model.Star;
            mViewData.Desc.Value = FFExtensions.Formatx((string)Assets.Src.Core.Common.Local.Ins["CAMPAIGN_REWARD_STAR_DESC"], box.Model.Star);
            
            if (box.CanGain)
            {
                mViewData.RewardBtnText.Value = "COMMON_REWARD_BTN_TEXT".GetLan();
            }
            else
            {                
                mViewData.RewardBtnText.Value = "COMMON_REWARD_GAINED_BTN_TEXT".GetLan();
            }
            mViewData.AwardList.Update(mItemService.CreateAwardList(box.Model.Awards));
        }

        public void GainReward()
        {
            mCampaignService.GainReward(mViewData.ChapterItemID.Value,(CampaignActionType)mViewData.ActionType);
        }

        public override void OnViewEnter(object[] args)
        {
            base.OnViewEnter(args);
            // args must hold an int at index 0 and a CampaignActionType at index 1; any other
            // shape makes these casts throw.
            Init((int)args[0],(CampaignActionType)args[1]);

            mCampaignEG.OnCampaignGainedReward.AddHandler(() =>
            {
                this.CloseView();
            }, 0, true);
        }
    }
}
