/*
 * Mirrors an ObsList as cloned GameObjects. BindData clears earlier rows and bindings, clones the
 * hidden template once per entry, then follows the list's add, remove and update callbacks so that
 * mItemList stays index-aligned with the data. Rows are placed right after the template under the
 * template's parent, and the caller's updateItem callback does all data binding for a row.
 * Subclasses change where the template is looked for by overriding TemplateRoot.
 */
using System;
using System.Collections.Generic;
using FF.Event.Observable;
using UnityEngine;

/// <summary>
/// 列表面板: 为数据列表的每一项克隆一个子项模板, 并随列表的增、删、改同步子项
/// <para>模板取 itemTemplate, 未指定时取容器的第一个子节点; 模板自身隐藏, 克隆出的子项放在模板所在的节点下</para>
/// </summary>
class ListPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject itemTemplate;

    private List<GameObject> mItemList = new List<GameObject>();

    /// <summary>
    /// Detaches the list callbacks of the current binding. It is held so that a new BindData or
    /// OnDestroy stops updates to rows that no longer exist.
    /// </summary>
    private DataBindingExtensions.Unbinder mUnbinder;

    /// <summary>
    /// 当前的子项, 与所绑列表的下标一一对应
    /// </summary>
    public List<GameObject> ItemList
    {
        get { return mItemList; }
    }

    /// <summary>
    /// 绑定数据列表: 先清掉上一次绑定的子项, 再为每一项克隆模板并调用 updateItem
    /// </summary>
    public void BindData<T>(ObsList<T> list, Action<GameObject, T> updateItem)
    {
        Unbind();
        ClearItems();

        var template = GetTemplate();
        // Without a template nothing is cloned and the list is not bound, so later list changes
        // are ignored.
        if (template.IsNull())
        {
            this.Error("列表面板没有子项模板: {0}", gameObject.name);
            return;
        }
        template.SetActive(false);

        for (int i = 0; i < list.Count; i++)
        {
            AddItem(template, i, list[i], updateItem);
        }

        mUnbinder = list.BindList(
            (source, index, data) =>
            {
                AddItem(template, index, data, updateItem);
            },
            (source, index, data) =>
            {
                RemoveItem(index);
            },
            (source, index, data) =>
            {
                if (index < mItemList.Count)
                {
                    updateItem(mItemList[index], data);
                }
            });
    }

    /// <summary>
    /// 未指定模板时, 到这个节点下取第一个子节点作模板
    /// </summary>
    protected virtual Transform TemplateRoot
    {
        get { return transform; }
    }

    private GameObject GetTemplate()
    {
        if (itemTemplate.IsNull() && TemplateRoot.IsNotNull() && TemplateRoot.childCount > 0)
        {
            // The first child found is cached in itemTemplate, so later binds reuse it even if the
            // children are reordered.
            itemTemplate = TemplateRoot.GetChild(0).gameObject;
        }
        return itemTemplate;
    }

    private void AddItem<T>(GameObject template, int index, T data, Action<GameObject, T> updateItem)
    {
        var parent = template.transform.parent.IsNotNull() ? template.transform.parent : transform;
        var item = template.Clone();
        item.name = template.name;
        item.transform.SetParent(parent, false);
        item.SetActive(true);
        // 子项排在模板之后, 顺序与数据一致
        int offset = template.transform.parent == parent ? template.transform.GetSiblingIndex() + 1 : 0;
        // Example: with the template at sibling 0 and index 2, the row goes to sibling 3, after
        // the template and rows 0 and 1.
        item.transform.SetSiblingIndex(offset + index);
        // The row is put into mItemList before updateItem runs, so the callback can find it with
        // IndexOf.
        mItemList.Insert(index, item);
        updateItem(item, data);
    }

    private void RemoveItem(int index)
    {
        if (index < 0 || index >= mItemList.Count)
        {
            return;
        }
        var item = mItemList[index];
        mItemList.RemoveAt(index);
        // 先移出容器再销毁(销毁要到帧末才生效), 免得占着子节点的位置
        item.SetActive(false);
        item.transform.SetParent(null, false);
        item.Back();
    }

    private void ClearItems()
    {
        // Removing from the end keeps the remaining indices valid while the list shrinks.
        for (int i = mItemList.Count - 1; i >= 0; i--)
        {
            RemoveItem(i);
        }
    }

    private void Unbind()
    {
        if (mUnbinder.IsNotNull())
        {
            mUnbinder();
            mUnbinder = null;
        }
    }

    protected virtual void OnDestroy()
    {
        Unbind();
    }
}
