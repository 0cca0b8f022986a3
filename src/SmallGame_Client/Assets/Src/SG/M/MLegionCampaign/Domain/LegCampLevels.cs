/*
 * Wraps one level config, LegCampLevelsModel, with runtime state that other code sets: progress
 * state, reward claim, defender blood, index, map position and defending troop.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MLegionCampaign.Domain
{
    /// <summary>
    /// 军团副本的一个关卡及其状态
    /// </summary>
    class LegCampLevels : BasicItem<LegCampLevelsModel>
    {
        public LegCampLevels(LegCampLevelsModel model)
            : base(model)
        {
        }

        public GameLevelsState State { get; set; }

        // 是否已领取奖励
        public bool GainAward { get; set; }

        // 守军剩余血量
        public int CurrentBlood { get; set; }

        /// <summary>
        /// Both blood values are plain settable ints, so any range check between CurrentBlood and
        /// TotalBlood rests with the code that sets them.
        /// </summary>
        public int TotalBlood { get; set; }

        // 在章节中的序号（从 1 开始）
        public int Index { get; set; }

        // 在地图上的位置
        public Vector3 Pos { get; set; }

        // 守军部队
        public OtherTroopThumb Troop { get; set; }

        public override long ID
        {
            get { return ItemID; }
        }
    }
}
