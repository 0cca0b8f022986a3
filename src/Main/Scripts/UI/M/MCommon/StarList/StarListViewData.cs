/*
 * View data for a row of star slots where the first N are lit and the rest can show grey stars.
 * Init sets the slot count and clears every light, Reset keeps the slots and relights them, and
 * SetStarCount adds slots when asked to light more than exist. Each new slot takes the current
 * icon name, and slots removed from the end are disposed.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.StarList
{
    /// <summary>
    /// 星级列表: 若干星位, 前 N 个点亮; 可选未点亮的星位显示灰星
    /// </summary>
    internal class StarListViewData : ViewData
    {
        private bool mShowGrey;
        private int mStarCount;
        private string mIconName = string.Empty;

        protected override void Init()
        {
            StarList = NewList<StarViewData>();
        }

        public ObsList<StarViewData> StarList { get; private set; }

        public int StarCount
        {
            get { return mStarCount; }
        }

        /// <summary>
        /// 设置星位数量并清空点亮的星
        /// </summary>
        /// <param name="maxCount">星位数量</param>
        /// <param name="showGrey">未点亮的星位是否显示灰星</param>
        public void Init(int maxCount, bool showGrey)
        {
            mShowGrey = showGrey;
            SetSlotCount(maxCount);
            SetStarCount(0);
        }

        /// <summary>
        /// 保留星位, 重新设置点亮数量与灰星显示
        /// </summary>
        public void Reset(int starCount, bool showGrey)
        {
            mShowGrey = showGrey;
            SetStarCount(starCount);
        }

        /// <summary>
        /// 点亮前 count 个星位, 星位不够时补足
        /// </summary>
        public void SetStarCount(int count)
        {
            // Negative counts become 0. E.g. with 5 slots, showGrey true and count 3, slots 0-2
            // are lit and 3-4 are grey; with count 7 the list first grows to 7 slots.
            mStarCount = count < 0 ? 0 : count;
            if (mStarCount > StarList.Count)
            {
                SetSlotCount(mStarCount);
            }
            for (int i = 0; i < StarList.Count; i++)
            {
                bool light = i < mStarCount;
                StarList[i].ShowLightStar.Value = light;
                StarList[i].ShowGreyStar.Value = !light && mShowGrey;
            }
        }

        public void SetStarIconName(string iconName)
        {
            mIconName = iconName;
            for (int i = 0; i < StarList.Count; i++)
            {
                StarList[i].IconName.Value = iconName;
            }
        }

        private void SetSlotCount(int count)
        {
            while (StarList.Count < count)
            {
                var star = NewData<StarViewData>();
                // New slots copy the stored icon so they match the slots set earlier by
                // SetStarIconName.
                star.IconName.Value = mIconName;
                StarList.Add(star);
            }
            while (StarList.Count > count)
            {
                var star = StarList[StarList.Count - 1];
                StarList.RemoveAt(StarList.Count - 1);
                // The slot is taken out of the list before it is disposed.
                star.Dispose();
            }
        }
    }
}
