/*
 * Holds the observable state of the campaign reward popup. Init creates each value with its
 * default, the presenter overwrites most of them, and the panel binds to them.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MCampaignMap.Reward
{   
    internal class CampaignRewardViewData : ViewData
    {
        protected override void Init()
        {            
            this.ChapterItemID = this.NewVal<int>(0);
            // ActionType starts as the low-chapter award until the presenter's Init stores the
            // type passed to the view.
            this.ActionType = this.NewVal<CampaignActionType>(CampaignActionType.GAIN_LOW_CHAPTER_AWARD);
            this.Star = this.NewVal<int>(0);
            this.Desc = this.NewVal<string>(string.Empty);
            // Title and MarkDesc are read from localization once, when the view data is created;
            // the presenter does not change them.
            this.Title = this.NewVal<string>((string)Local.Ins["CAMPAIGN_REWARD_TITLE"]);
            this.MarkDesc = this.NewVal<string>((string)Local.Ins["CAMPAIGN_REWARD_STAR_MARK_DESC"]);
            this.RewardBtnText = this.NewVal<string>(string.Empty);
            // CanGain starts false, so the reward button stays disabled until the presenter
            // computes it.
            this.CanGain = this.NewVal<bool>(false);
            // AwardList is a nested view data object; the presenter replaces its contents through
            // Update, and the panel binds its DataList.
            this.AwardList = this.NewData<AwardGridListViewData>();
        }

        public ObsVal<int> ChapterItemID
        {
            get;
            private set;
        }

        public ObsVal<CampaignActionType> ActionType
        {
            get;
            private set;
        }

        public ObsVal<int> Star
        {
            get;
            private set;
        }

        public ObsVal<bool> CanGain
        {
            get;
            private set;
        }

        public ObsVal<string> Desc
        {
            get;
            private set;
        }
        
        public ObsVal<string> Title
        {
            get;
            private set;
        }

        public ObsVal<string> MarkDesc
        {
            get;
            private set;
        }

        public ObsVal<string> RewardBtnText
        {
            get;
            private set;
        }

        public AwardGridListViewData AwardList
        {
            get;
            private set;
        }
    }
}
