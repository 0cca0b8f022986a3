/*
 * Observable state for the assistant popup, extending the tab-bar view data with a localized
 * title, a flag choosing between description and menus, and the list of menu groups.
 */
using Assets.Src.SG.System;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MHelp.View.Assistant
{
    /// <summary>
    /// 助手功能菜单界面的数据层
    /// </summary>
    class AssistantViewData : BasicTabbarPanelViewData
    {
        protected override void Init()
        {
            base.Init();
            Title.Value = "ASSISTANT_VIEW_TITLE".GetLan();
            // Starts false; AssistantPresenter.SelectTab sets it on every tab change.
            ShowDescPanel = NewVal<bool>(false);
            MenuGroupList = NewData<ListViewData<AssistantMenuGroupViewData>>();
        }


        /// <summary>
        /// 是否显示说明面板
        /// </summary>
        public ObsVal<bool> ShowDescPanel { get; private set; }

        /// <summary>
        /// 菜单组列表
        /// </summary>
        public ListViewData<AssistantMenuGroupViewData> MenuGroupList { get; private set; }
    }
}
