/*
 * Per-day rank display config read from serialized fields, mostly returned as stored. tabDescList
 * is read as a comma-separated pair: RankTabDesc takes the first part and SpecialsTabDesc the
 * second.
 */
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MActivity.Domain.OSActivity
{
    internal class OSRankDay
    {
        [UnityEngine.SerializeField]
        private int day;//显示几天
        [UnityEngine.SerializeField]
        private string dayImgName;//天数image
        [UnityEngine.SerializeField]
        private string rankTitle;//排名标题
        [UnityEngine.SerializeField]
        private string awardImgName;//image标识有没有奖励
        [UnityEngine.SerializeField]
        private string tabDescList;//tab显示的图片和描述

        public OSRankDay()
        {
            
        }

        public int Day
        {
            get { return day; }
        }

        public string DayImgName
        {
            get { return dayImgName; }
        }

        public string RankTitle
        {
            get { return rankTitle; }
        }

        public string AwardImgName
        {
            get { return awardImgName; }
        }

        /// <summary>
        /// Splits the string again on each read; for example "a,b" gives "a" here and "b" from
        /// SpecialsTabDesc.
        /// </summary>
        public string RankTabDesc
        {
            get
            {
                return tabDescList.SplitByChar(',')[0];
            }
        }

        /// <summary>
        /// Needs at least two comma-separated parts in tabDescList. With only one part, the index
        /// lookup fails.
        /// </summary>
        public string SpecialsTabDesc
        {
            get
            {
                return tabDescList.SplitByChar(',')[1];
            }
        }
    }
}
