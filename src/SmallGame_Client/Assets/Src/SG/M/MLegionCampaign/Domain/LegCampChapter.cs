/*
 * Pairs one chapter config, LegCampChapterModel, with runtime progress values that other code
 * sets: the unlock flag, the level total, levels passed and levels rewarded.
 */
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MLegionCampaign.Domain
{
    /// <summary>
    /// 军团副本的一章及其进度
    /// </summary>
    class LegCampChapter : BasicItem<LegCampChapterModel>
    {
        public LegCampChapter(LegCampChapterModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Read straight from the model on each access, so it always matches the config.
        /// </summary>
        public int ChapterNum
        {
            get { return Model.ChapterNum; }
        }

        // 是否可以挑战（已解锁）
        public bool Challange { get; set; }

        public int TotalLevelsNum { get; set; }

        // 已通过的关卡数
        public int PassLevelsNum { get; set; }

        // 已领奖的关卡数
        public int GainLevelsNum { get; set; }

        public override long ID
        {
            get { return ItemID; }
        }
    }
}
