/*
 * Builds a tab bar from TabbarViewData through a ListPanel, binding each cloned tab's text,
 * visibility and click, and keeps the selected tab's button non-interactable as SelectedIndex
 * changes. A click goes through onTabWillSelect, the tab's CanSelect check, SelectedIndex and
 * onTabSelected, in that order. UpdatePromptTypeList attaches red-dot prompts by tab index, and
 * they are reapplied when tabs are cloned. All bindings made here collect in mUnbinder and are
 * released on rebind and on destroy.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 标签栏面板: 按 TabbarViewData.TabList 克隆标签(标签模板带 Button 与 Text)
/// <para>点击标签: 先发 onTabWillSelect, 标签仍可选(CanSelect)则选中它并发 onTabSelected; 选中的标签按钮不可再点</para>
/// </summary>
class TabbarPanel : UIVisualElement
{
    [SerializeField]
    private ListPanel tabList;

    /// <summary>
    /// 克隆出的标签栏在父节点中的位置
    /// </summary>
    [SerializeField]
    private Vector2 clonePos;

    private TabbarViewData mViewData;

    private DataBindingExtensions.Unbinder mUnbinder;

    private IList<FuncPromptType> mPromptTypeList;

    private IList<bool> mHideNumList;

    private ListPanel TabList
    {
        get
        {
            // Uses the serialized ListPanel if set, else one on this object, else adds a new one,
            // so a tab bar works with no setup.
            if (tabList.IsNull())
            {
                tabList = GetComponent<ListPanel>();
                if (tabList.IsNull())
                {
                    tabList = gameObject.AddComponent<ListPanel>();
                }
            }
            return tabList;
        }
    }

    public TabbarPanel BindData(TabbarViewData vd)
    {
        Unbind();
        mViewData = vd;
        TabList.BindData(vd.TabList, UpdateTab);
        mUnbinder += this.Bind(vd.SelectedIndex, v => UpdateSelected());
        return this;
    }

    /// <summary>
    /// 把克隆出的标签栏放到 clonePos
    /// </summary>
    public TabbarPanel SetClonePos()
    {
        var rect = this.GetRectTrans();
        if (rect.IsNotNull())
        {
            rect.anchoredPosition = clonePos;
        }
        return this;
    }

    public GameObject GetTabItem(int index)
    {
        // Throws ArgumentOutOfRangeException for an index outside the cloned tabs.
        return TabList.ItemList[index];
    }

    /// <summary>
    /// 为每个标签挂上功能提示(红点), 第 i 个标签提示 typeList[i]; hideNumList[i] 为true时只显示红点不显示数字
    /// </summary>
    public void UpdatePromptTypeList(IList<FuncPromptType> typeList, IList<bool> hideNumList = null)
    {
        mPromptTypeList = typeList;
        mHideNumList = hideNumList;
        for (int i = 0; i < TabList.ItemList.Count; i++)
        {
            UpdatePrompt(TabList.ItemList[i], i);
        }
    }

    private void UpdateTab(GameObject item, TabViewData tab)
    {
        var text = item.GetComponentInChildren<Text>();
        if (text.IsNotNull())
        {
            mUnbinder += text.BindText(tab.Name);
        }
        mUnbinder += item.BindActive(tab.Visible);
        var btn = item.GetComponent<Button>();
        if (btn.IsNotNull())
        {
            btn.onClick.RemoveAllListeners();
            // The index is looked up at click time, so the handler stays correct after tabs before
            // it are added or removed.
            btn.onClick.AddListener(() => OnTabClick(TabList.ItemList.IndexOf(item)));
        }
        // Prompt and selection are reapplied for each cloned tab, because prompts set earlier
        // reached only the tabs that existed then.
        UpdatePrompt(item, TabList.ItemList.IndexOf(item));
        UpdateSelected();
    }

    private void UpdatePrompt(GameObject item, int index)
    {
        if (mPromptTypeList.IsNull() || index < 0 || index >= mPromptTypeList.Count)
        {
            return;
        }
        var prompt = item.GetComponent<FuncPromptPanel>();
        if (prompt.IsNull())
        {
            prompt = item.AddComponent<FuncPromptPanel>();
        }
        prompt.Type = mPromptTypeList[index];
        // Example: with three prompt types and hideNumList {false, true}, only tab 1 hides its
        // number; tab 2 lies past the list and shows its number.
        prompt.HideNum = mHideNumList.IsNotNull() && index < mHideNumList.Count && mHideNumList[index];
    }

    private void UpdateSelected()
    {
        if (mViewData.IsNull())
        {
            return;
        }
        var items = TabList.ItemList;
        for (int i = 0; i < items.Count; i++)
        {
            var btn = items[i].GetComponent<Button>();
            if (btn.IsNotNull())
            {
                btn.interactable = i != mViewData.SelectedIndex.Value;
            }
        }
    }

    private void OnTabClick(int index)
    {
        if (mViewData.IsNull() || index < 0 || index >= mViewData.TabList.Count)
        {
            return;
        }
        // onTabWillSelect fires before the CanSelect check, so listeners hear about clicks on tabs
        // that then refuse selection.
        AccessEvent(e => e.onTabWillSelect.Trigger(this, index));
        if (!mViewData.TabList[index].CanSelect.Value)
        {
            return;
        }
        mViewData.SelectedIndex.Value = index;
        AccessEvent(e => e.onTabSelected.Trigger(this, index));
    }

    private void Unbind()
    {
        if (mUnbinder.IsNotNull())
        {
            mUnbinder();
            mUnbinder = null;
        }
    }

    private void OnDestroy()
    {
        Unbind();
    }
}
