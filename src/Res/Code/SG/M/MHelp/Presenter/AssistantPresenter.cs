/*
 * Drives the assistant popup: it builds one tab per top-level assistant menu item, switches
 * between the description and the menu groups when a tab is chosen, and handles menu clicks. Tab 0
 * shows the description; any other tab finds the top-level menu at that position and
 * asynchronously rebuilds the group list from its children and their children. Selecting an entry
 * first checks its open condition through ItemService, and otherwise runs the entry's link through
 * MissionService and closes the view. OnViewLoad creates the tabs before OnViewActivated selects
 * tab 0.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MHelp.Domain.Assistant;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MHelp.View.Assistant;
using System.Collections.Generic;
using FF.Common.Stream;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MCommon;

namespace Assets.Src.SG.M.MHelp.View.Assistant
{
    /// <summary>
    /// 助手功能菜单界面的控制器
    /// </summary>
    class AssistantPresenter : Presenter
    {
        [Inject]
        AssistantViewData vd;
        [Inject]
        ItemService mItemService;
        [Inject]
        MissionService mMissionService;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public AssistantPresenter()
            : base()
        {

        }


        /// <summary>
        /// Tabs are added in the order TitleModelStream yields the top menus, and
        /// UpdateMenuGroupList relies on that same order to map a tab index back to its model.
        /// </summary>
        void Init()
        {
            //给每个顶级菜单创建一个页签
            TitleModelStream.ForEach(i => vd.Tabbar.AddTab(i.Name, same_width: true));
        }


        /// <summary>
        /// Called by the view's tab event and by OnViewActivated; e.g. index 2 hides the
        /// description and rebuilds the groups for the third top-level menu.
        /// </summary>
        public void SelectTab(int index)
        {
            vd.SelectTab(index);
            //更新主面板显示状态
            vd.ShowDescPanel.Value = index == 0;

            if (!vd.ShowDescPanel)
            {
                UpdateMenuGroupList();
            }
        }

        /// <summary>
        /// IndexOf returns the first matching position, so the model whose position equals the
        /// selected index is refreshed; if none matches, nothing is rebuilt.
        /// </summary>
        void UpdateMenuGroupList()
        {
            //获取选中的顶级菜单模块
            IList<AssistantMenuModel> modelList = TitleModelStream.ToList();
            //更新数据列表
            modelList.Stream().ForEach(i =>
            {
                if (modelList.IndexOf(i) == vd.Tabbar.SelectedIndex)
                {
                    // The coroutine is started here and not awaited, so SelectTab returns before
                    // the groups are filled.
                    DoUpdateMenuGroupList(i.ItemID).RunAsJob();
                }
            });
        }


        /// <summary>
        /// Two-level rebuild: the top menu's NextMenuList gives the group IDs and each group's
        /// NextMenuList gives its entry IDs, all resolved with GetModel; entries refresh inside
        /// each group's callback.
        /// </summary>
        IEnumerator<Yieldable> DoUpdateMenuGroupList(int itemID)
        {
            yield return vd.MenuGroupList.RefreshDataListAsync
                (GetModel(itemID).NextMenuList.Stream().Map(i=>GetModel(i)).ToList(),
                (AssistantMenuGroupViewData groupVD, AssistantMenuModel groupModel) =>
                {
                    //设置组标题
                    groupVD.Title.Value = groupModel.Name;
                    //设置组菜单列表
                    groupVD.MenuList.RefreshDataList(
                        groupModel.NextMenuList.Stream().Map(i => GetModel(i)).ToList(),
                        (AssistantMenuViewData menuVD, AssistantMenuModel menuModel) =>
                        {
                            //设置菜单描述
                            menuVD.Update(menuModel);
                        });
                });
        }

        /// <summary>
        /// 选择一个菜单项
        /// </summary>
        public void SelectMenu(int itemID)
        {
            AssistantMenuModel model = GetModel(itemID);
            //执行开启条件检查
            if (model.GetActionPlan(LocalAction.ASSISTANT_MENU_OPEN).IsNotNull())
            {
                ActionResult result = mItemService.TryToDoAction(LocalAction.ASSISTANT_MENU_OPEN, model);
                if (!result.Satisfied)
                {
                    // Only the first unsatisfied demand is described, and the early return keeps
                    // the view open.
                    ViewFacade.OpenPrompt(SGDemandTypes.GetNotSatisfyDemandDesc(result.DemandResults.Stream().Filter(i => !i.Satisfied).GetFirst().Value));
                    return;
                }
            }

            //跳转到具体操作界面
            mMissionService.DoLinkOperation(model.ParamsList);
            CloseView();
        }



        /// <summary>
        /// 获取顶级菜单的模型序列
        /// </summary>
        Stream<AssistantMenuModel> TitleModelStream
        {
            // Re-queried on each access and filtered to models flagged TopMenu.
            get{
                return mItemService.GetItemModels<AssistantMenuModel>(SGItemType.ASSISTED_MENU).Stream().Filter(i=>i.TopMenu);
            }
        }



        /// <summary>
        /// 获取指定模块模型
        /// </summary>
        AssistantMenuModel GetModel(int itemID)
        {
            return mItemService.GetItemModel<AssistantMenuModel>(itemID);
        }


        public override void OnViewLoad(object[] args)
        {
            base.OnViewLoad(args);

            Init();
        }

        /// <summary>
        /// Every activation resets to tab 0, showing the description panel.
        /// </summary>
        public override void OnViewActivated()
        {
            base.OnViewActivated();
            SelectTab(0);
        }
    }
}
