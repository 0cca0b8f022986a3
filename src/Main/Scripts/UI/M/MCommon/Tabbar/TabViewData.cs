/*
 * Observable state for one tab: its label, its visibility and whether it may be selected, set up
 * in Init as empty, visible and selectable. SameWidth is a plain property, not an observable one.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.Tabbar
{
    /// <summary>
    /// 标签栏中的一个标签
    /// </summary>
    internal class TabViewData : ViewData
    {
        protected override void Init()
        {
            Name = NewVal(string.Empty);
            Visible = NewVal(true);
            CanSelect = NewVal(true);
        }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<bool> Visible { get; private set; }

        /// <summary>
        /// 是否可选; 在 onTabWillSelect 中置为false可拒绝这次选择
        /// </summary>
        public ObsVal<bool> CanSelect { get; private set; }

        /// <summary>
        /// 是否与其他标签等宽
        /// </summary>
        public bool SameWidth { get; set; }
    }
}
