/*
 * Tab bar state: an observable list of tabs and the selected index, which starts at 0. AddTab
 * creates a tab through NewData, sets its label and width flag, and appends it.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.Tabbar
{
    /// <summary>
    /// 标签栏: 一组标签与当前选中的下标
    /// </summary>
    internal class TabbarViewData : ViewData
    {
        protected override void Init()
        {
            TabList = NewList<TabViewData>();
            SelectedIndex = NewVal(0);
        }

        public ObsList<TabViewData> TabList { get; private set; }

        public ObsVal<int> SelectedIndex { get; private set; }

        public void AddTab(string name, bool same_width = false)
        {
            var tab = NewData<TabViewData>();
            tab.Name.Value = name;
            tab.SameWidth = same_width;
            TabList.Add(tab);
        }
    }
}
