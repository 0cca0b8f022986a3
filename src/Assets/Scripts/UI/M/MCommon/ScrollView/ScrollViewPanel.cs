using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 滚动列表面板: 挂在 ScrollRect 上的列表面板, 子项模板与克隆出的子项都在 ScrollRect 的 content 之下
/// </summary>
class ScrollViewPanel : ListPanel
{
    protected override Transform TemplateRoot
    {
        get
        {
            var scrollRect = GetComponent<ScrollRect>();
            if (scrollRect.IsNotNull() && scrollRect.content.IsNotNull())
            {
                return scrollRect.content;
            }
            return transform;
        }
    }
}
