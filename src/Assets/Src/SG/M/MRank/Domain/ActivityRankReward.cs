/*
 * Holds an activity rank's rewards, keyed by rank type. It keeps a list of award lists with one
 * entry per place, a parallel list of reward IDs, and a CanGain flag. Update replaces both lists
 * and turns null into empty lists, so IsEmpty and GetAwardID never see null.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MRank.Domain
{
    /// <summary>
    /// 活动排行榜的奖励：按名次排列的奖励列表及其奖励ID，以及能否领取
    /// </summary>
    class ActivityRankReward : Keyable<SGRankType>
    {
        /// <summary>
        /// Update replaces this list as a whole; it never appends to it.
        /// </summary>
        private IList<IList<Award>> mAwardList = new List<IList<Award>>();
        private IList<int> mAwardIDList = new List<int>();

        public ActivityRankReward(SGRankType rankType)
        {
            RankType = rankType;
        }

        public SGRankType RankType { get; private set; }

        // 能否领取奖励
        public bool CanGain { get; set; }

        // 第 i 项为第 i+1 名的奖励
        public IList<IList<Award>> AwardList
        {
            get { return mAwardList; }
        }

        public bool IsEmpty
        {
            get { return mAwardList.Count == 0; }
        }

        SGRankType Keyable<SGRankType>.GetKey()
        {
            return RankType;
        }

        public void Update(IList<IList<Award>> awardList, IList<int> awardIDList)
        {
            mAwardList = awardList ?? new List<IList<Award>>();
            mAwardIDList = awardIDList ?? new List<int>();
        }

        // 第 index 项奖励的ID（index 从 0 开始），没有时为 0
        public int GetAwardID(int index)
        {
            // An index out of range gives 0. For example, with IDs [11, 12], index 1 gives 12,
            // while index 2 or -1 gives 0.
            if (index >= 0 && index < mAwardIDList.Count)
            {
                return mAwardIDList[index];
            }
            return 0;
        }
    }
}
