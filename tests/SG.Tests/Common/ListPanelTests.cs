using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.StarList;
using Assets.Src.SG.M.MHelp.Domain.Assistant;
using Assets.Src.SG.M.MHelp.View.Assistant;
using Assets.Src.SG.System;
using FF.IOC;
using FF.IOC.Binding;
using FF.Worker;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Common
{
    /// <summary>
    /// The MCommon list panels as the game's panels use them: AssistantMenuPanel's ScrollViewPanel bound to a
    /// ListViewData of menu groups, each group's ListPanel to its own ListViewData of menus, filled the way
    /// AssistantPresenter fills them.
    /// </summary>
    [Collection("Game")]
    public class ListPanelTests : IClassFixture<BootedGame>
    {
        private static readonly Dictionary<int, AssistantMenuModel> sMenus = new Dictionary<int, AssistantMenuModel>
        {
            { 10, Menu(10, "Build", "", "11,12") },
            { 11, Menu(11, "Upgrade", "Upgrade a building", "") },
            { 12, Menu(12, "Produce", "Produce goods", "") },
            { 20, Menu(20, "Army", "", "21") },
            { 21, Menu(21, "Train", "Train soldiers", "") },
            { 30, Menu(30, "Legion", "", "") },
            { 40, Menu(40, "World", "", "") },
        };

        private static AssistantMenuModel Menu(int id, string name, string desc, string next)
        {
            return JsonUtility.FromJson<AssistantMenuModel>(
                "{\"itemID\":" + id + ",\"name\":\"" + name + "\",\"desc\":\"" + desc + "\",\"nextMenuList\":\"" + next + "\"}");
        }

        private static List<AssistantMenuModel> Models(params int[] ids)
        {
            return ids.Select(i => sMenus[i]).ToList();
        }

        // What AssistantPresenter.DoUpdateMenuGroupList does for each group
        private static void UpdateGroup(AssistantMenuGroupViewData groupVD, AssistantMenuModel groupModel)
        {
            groupVD.Title.Value = groupModel.Name;
            groupVD.MenuList.RefreshDataList(groupModel.NextMenuList.Select(i => sMenus[i]).ToList(),
                (AssistantMenuViewData menuVD, AssistantMenuModel menuModel) => menuVD.Update(menuModel));
        }

        // The view data in the context ViewService.OpenView gives the ASSISTANT view: its injector with a view-data cache
        private static ListViewData<AssistantMenuGroupViewData> NewGroupList()
        {
            return NewViewData<ListViewData<AssistantMenuGroupViewData>>();
        }

        private static T NewViewData<T>()
        {
            Injector view = SGContext.Ins.GlobalInjector.GetObject<Injector>("ASSISTANT");
            IOCModule module = IOCModule.Create();
            module.Bind<IDictionary<int, ViewData>>().NameTo(FrameworkNames.VIEW_DATA_CACHE)
                .ToObject(new Dictionary<int, ViewData>()).In(default(BindingScope));
            view.AddModule(module, true);
            return view.NewObject<T>();
        }

        private static GameObject NewMenuPanel()
        {
            return Resources.Load<GameObject>("AssistantMenuPanel").Clone().AddTo(GameObject.Find("UIRoot"));
        }

        private static void Refresh(ListViewData<AssistantMenuGroupViewData> groups, params int[] ids)
        {
            Yieldable done = groups.RefreshDataListAsync(Models(ids), UpdateGroup);
            BootedGame.StepUntil(() => done.Finished, "menu groups refreshed", 60);
        }

        // The first text of each item the panel shows; also checks no other item stays shown beside them
        private static string[] Shown(ListPanel panel)
        {
            if (panel.ItemList.Count > 0)
            {
                Transform parent = panel.ItemList[0].transform.parent;
                int active = 0;
                foreach (Transform child in parent)
                {
                    active += child.gameObject.activeSelf ? 1 : 0;
                }
                Assert.Equal(panel.ItemList.Count, active);
            }
            return panel.ItemList.Select(i => i.GetComponentInChildren<Text>().text).ToArray();
        }

        private static string[] ShownMenus(ScrollViewPanel groups, int index)
        {
            return Shown(groups.ItemList[index].GetComponentInChildren<ListPanel>());
        }

        [Fact]
        public void ScrollViewShowsOneItemPerEntryAndFollowsTheList()
        {
            ListViewData<AssistantMenuGroupViewData> groups = NewGroupList();
            GameObject panel = NewMenuPanel();
            panel.GetComponent<AssistantMenuPanel>().BindData(groups);
            ScrollViewPanel scroll = panel.GetComponentInChildren<ScrollViewPanel>();

            Refresh(groups, 10, 20);
            Assert.Equal(new[] { "Build", "Army" }, Shown(scroll));
            Assert.Equal(new[] { "Upgrade a building", "Produce goods" }, ShownMenus(scroll, 0));
            Assert.Equal(new[] { "Train soldiers" }, ShownMenus(scroll, 1));

            Refresh(groups, 20);
            Assert.Equal(new[] { "Army" }, Shown(scroll));
            Assert.Equal(new[] { "Train soldiers" }, ShownMenus(scroll, 0));

            groups.AddItem(sMenus[10], UpdateGroup);
            Assert.Equal(new[] { "Army", "Build" }, Shown(scroll));
            Assert.Equal(new[] { "Upgrade a building", "Produce goods" }, ShownMenus(scroll, 1));
        }

        [Fact]
        public void ListRulesRemovalInTheMiddleNewerRefreshAndRebinding()
        {
            ListViewData<AssistantMenuGroupViewData> groups = NewGroupList();
            GameObject panel = NewMenuPanel();
            AssistantMenuPanel menuPanel = panel.GetComponent<AssistantMenuPanel>();
            menuPanel.BindData(groups);
            ScrollViewPanel scroll = panel.GetComponentInChildren<ScrollViewPanel>();

            // an entry removed from the middle takes its own item away, the others keep their order
            Refresh(groups, 10, 20, 30);
            groups.RemoveWhere(g => g.Title.Value == "Army");
            Assert.Equal(new[] { "Build", "Legion" }, Shown(scroll));

            // a newer refresh cancels an older one still adding entries frame by frame
            groups.RefreshDataListAsync(Models(40, 30, 20, 10, 40, 30, 20, 10), UpdateGroup);
            Engine.Step(2);
            Refresh(groups, 20);
            Engine.Step(20);
            Assert.Equal(new[] { "Army" }, Shown(scroll));

            // bound again to another list: the old items go, and the old list no longer reaches the panel
            ListViewData<AssistantMenuGroupViewData> other = NewGroupList();
            Refresh(other, 30, 40);
            menuPanel.BindData(other);
            groups.AddItem(sMenus[10], UpdateGroup);
            Assert.Equal(new[] { "Legion", "World" }, Shown(scroll));
        }

        // An ItemGrid's StarListPanel: a star put in another's place in the bound list takes over its item, and the
        // star it replaced no longer shows or hides that item.
        [Fact]
        public void AReplacedStarNoLongerReachesItsItem()
        {
            StarListViewData stars = NewViewData<StarListViewData>();
            stars.Init(3, false);
            stars.SetStarCount(3);
            StarListPanel panel = Resources.Load<GameObject>("ItemGrid").Clone().AddTo(GameObject.Find("UIRoot")).GetComponentInChildren<StarListPanel>();
            panel.BindData(stars);
            Assert.True(panel.ItemList.TrueForAll(i => i.activeSelf));

            StarViewData replaced = stars.StarList[0];
            StarListViewData other = NewViewData<StarListViewData>();
            other.Init(1, false);
            stars.StarList[0] = other.StarList[0];
            Assert.False(panel.ItemList[0].activeSelf);
            replaced.ShowGreyStar.Value = true;
            Assert.False(panel.ItemList[0].activeSelf);
        }
    }
}
