/*
 * View data of the player picker: the tab labels, the player rows and the select-all flag, all
 * built once in Init.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.SelectPlayer
{
    /// <summary>
    /// 选人框的数据: 分类标签、当前分类下的玩家与"全选"状态
    /// </summary>
    class CommonSelectPlayerViewData : ViewData
    {
        protected override void Init()
        {
            Tabbar = NewData<TabbarViewData>();
            PlayerList = NewData<ListViewData<SelectPlayerViewData>>();
            SelectAll = NewVal(false);
            InitTabBar();
        }

        public TabbarViewData Tabbar { get; private set; }

        public ListViewData<SelectPlayerViewData> PlayerList { get; private set; }

        public ObsVal<bool> SelectAll { get; private set; }

        /// <summary>
        /// 分类标签; 第0页是军团成员
        /// </summary>
        protected virtual void InitTabBar()
        {
            // Tab labels come from one localized comma separated string, one tab per piece in
            // order. The first tab is the legion tab that the presenter fills.
            CommonExtensions.GetLan("COMMON_SELECT_PLAYER_VIEW_TAB_BAR_LIST").SplitByChar(',').Stream().ForEach(tab => Tabbar.AddTab(tab));
        }
    }
}
