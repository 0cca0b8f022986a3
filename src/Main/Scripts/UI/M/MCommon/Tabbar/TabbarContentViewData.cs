/*
 * Visibility flags for tab pages, one per page; Select shows only the page at the given index.
 * Pages added by SetPageCount start visible only if their index equals the last selected one. E.g.
 * growing from 1 to 3 pages with index 2 selected makes the new third page visible. Shrinking
 * drops pages from the end.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.Tabbar
{
    /// <summary>
    /// 标签页的内容: 每页一个是否可见的值, 同时只有选中的一页可见
    /// </summary>
    internal class TabbarContentViewData : ViewData
    {
        private int mSelectedIndex;

        protected override void Init()
        {
            VisibleList = NewList<ObsVal<bool>>();
        }

        public ObsList<ObsVal<bool>> VisibleList { get; private set; }

        public int SelectedIndex
        {
            get { return mSelectedIndex; }
        }

        /// <summary>
        /// 设置页数, 保留当前选中的页
        /// </summary>
        public void SetPageCount(int count)
        {
            while (VisibleList.Count < count)
            {
                VisibleList.Add(NewVal(VisibleList.Count == mSelectedIndex));
            }
            while (VisibleList.Count > count)
            {
                VisibleList.RemoveAt(VisibleList.Count - 1);
            }
        }

        public void Select(int index)
        {
            mSelectedIndex = index;
            for (int i = 0; i < VisibleList.Count; i++)
            {
                VisibleList[i].Value = i == index;
            }
        }
    }
}
