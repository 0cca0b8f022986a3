/*
 * Observable view data for one campaign chapter entry. It holds the ID, sprite, name, star count
 * with its "star/max" text, the condition texts, the passed, opened, challenge and reward flags,
 * and a star list whose length comes from a localized config value. Update(CampaignChapter) fills
 * all of it from the model and the progress, then sets CanGainReward.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.StarList;
using System;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MPlayer.Domain.Office;
using Assets.Src.SG;

namespace Assets.Src.SG.M.MCampaign
{
    class CampaignChapterViewData : ViewData
    {
        protected override void Init()
        {
            ItemID = NewVal(0);
            SpriteName = NewVal(string.Empty);
            Star = NewVal(0);
            Name = NewVal(string.Empty);
            ChallengeConditionDesc = NewVal(string.Empty);
            OpenConditonDesc = NewVal(string.Empty);
            Passed = NewVal(false);
            Opened = NewVal(false);
            CanChallenge = NewVal(false);
            CanGainReward = NewVal(false);
            StarNumStr = NewVal(string.Empty);
            StarListVd=NewData<StarListViewData>();
            // The number of star slots comes from the CAMPAIGN_CHAPTER_STAR_BAR_NUM entry, cast to
            // int.
            StarListVd.Init((int)Local.Ins["CAMPAIGN_CHAPTER_STAR_BAR_NUM"], true);
        }

        public ObsVal<int> ItemID { get; private set; }

        public ObsVal<string> SpriteName { get; private set; }

        public ObsVal<int> Star { get; private set; }

        public ObsVal<string> Name { get; private set; }

        /// <summary>
        /// 挑战副本剧情，如果只有村长升级到6级才可以开启，那么描述内容为："主城村长等级达到6级可开始挑战副本"
        /// </summary>
        public ObsVal<string> ChallengeConditionDesc { get; private set; }

        /// <summary>
        /// 副本未开启时，显示的开启剧情，如果是无前置章节时，那么描述为""
        /// </summary>
        public ObsVal<string> OpenConditonDesc { get; private set; }

        public ObsVal<bool> Passed { get; private set; }

        public ObsVal<string> StarNumStr { get; private set; }

        public ObsVal<bool> Opened { get; private set; }

        public ObsVal<bool> CanChallenge { get; private set; }

        /// <summary>
        /// 是否可以领取奖励
        /// </summary>
        public ObsVal<bool> CanGainReward { get; private set; }

        /// <summary>
        /// 副本的小星星列表
        /// </summary>
        public StarListViewData StarListVd { get; private set; }

        public void Update(CampaignChapter chapter)
        {
            Update(chapter.Model, chapter.Star, chapter.Passed, chapter.Opened);
            // True if any box can be gained and the chapter's stars reach that box's required
            // star. This must follow the overload call above, which resets the flag to false.
            CanGainReward.Value = chapter.BoxStream.MatchAny(box => (box.CanGain && chapter.Star >= box.Model.Star));
        }

        /// <summary>
        /// The defaults let a chapter model be shown with no progress: 0 stars, not passed and not
        /// opened.
        /// </summary>
        public void Update(CampaignChapterModel model, int star=0, bool passed = false, bool opened = false)
        {
            ItemID.Value = model.ItemID;
            Star.Value = star;
            Name.Value = model.Name;
            Passed.Value = passed;
            // Example: 7 stars with a MaxStar of 15 gives "7/15".
            StarNumStr.Value = star + "/" + model.MaxStar;
            Opened.Value = opened;
            // Integer division: with a MaxStar of 15 and 5 slots, each slot stands for 3 stars, so
            // 7 stars light 2 slots. MaxStar must be at least the slot count, or the inner
            // quotient is 0 and the outer division throws.
            StarListVd.SetStarCount(star / (model.MaxStar / StarListVd.StarList.Count));
            SpriteName.Value = model.IconName;
            CanGainReward.Value = false;
        }
    }
}
