/*
 * Panel data that holds a tab bar and its tab contents, both created in Init after the base data,
 * and keeps the selected tab and the visible content on the same index.
 */
using System.Linq;

namespace Assets.Src.SG.System
{
    using Assets.Src.SG.M.MCommon.Tabbar;

    internal abstract class BasicTabbarPanelViewData : BasicPanelViewData
    {
        public TabbarViewData Tabbar { get; set; }

        public TabbarContentViewData ContentVisible { get; set; }

        protected BasicTabbarPanelViewData()
        {
        }

        protected override void Init()
        {
            base.Init();

            Tabbar = NewData<TabbarViewData>();
            ContentVisible = NewData<TabbarContentViewData>();
        }

        /// <summary>
        /// 选中第 [index] 个 Tab
        /// </summary>
        public virtual void SelectTab(int index)
        {
            // Both must change together: with index 2, the bar marks tab 2 as selected and
            // ContentVisible shows content 2.
            Tabbar.SelectedIndex.Value = index;
            ContentVisible.Select(index);
        }
    }
}
