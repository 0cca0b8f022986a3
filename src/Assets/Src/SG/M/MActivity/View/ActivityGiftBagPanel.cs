/*
 * Shows a gift activity with a title, an optional icon and description, and a list of
 * ActivityGiftItem rows, and raises onScrollToEnd when the list nears its bottom. BindData stores
 * the view data and the scroll handler so that a rebind can swap listeners, and OnDisable can
 * empty the list and reset the scroll.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MActivity.View.Gift;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MActivity.Domain.Gift;
using FF.Worker;

/// <summary>
/// 礼包 (NEW)
/// </summary>
internal class ActivityGiftBagPanel : ActivityBasicPanel
{
    [SerializeField]
    private Text Name;

    [SerializeField]
    private Icon titleIcon;

    [SerializeField]
    private Text detailText;

    [SerializeField]
    //距离最下端滚动条的距离小于该值，则派发onscrolltoend消息
    private float scrollToEndValue = 0.1f;

    // 领取礼包
    public ListPanel giftList;

    /// <summary>
    /// Null before the first BindData, which is why OnDisable checks it first.
    /// </summary>
    private ActivityGiftBagViewData viewData;

    /// <summary>
    /// Kept so the next BindData can remove it; otherwise each rebind would add another listener.
    /// </summary>
    private UnityEngine.Events.UnityAction<Vector2> onScrollValueChanged;

    public void BindData(ActivityGiftBagViewData vd)
    {
        viewData = vd;
        Name.BindText(vd.Title);
        if (titleIcon.IsNotNull())
            titleIcon.BindName(vd.TitleIcon);
        if (detailText.IsNotNull())
            detailText.BindText(vd.DetailDesc);

        giftList.BindData(vd.GiftList.DataList, (GameObject obj, ActivityGiftItemViewData giftVD) =>
        {
            obj.GetComponent<ActivityGiftItem>().BindData(giftVD);
        });

        ScrollRect scrollRect = giftList.GetComponent<ScrollRect>();
        if (onScrollValueChanged != null)
            scrollRect.onValueChanged.RemoveListener(onScrollValueChanged);
        // Normalized y runs from 1 at the top to 0 at the bottom, so with 0.1 a value of 0.05
        // triggers; it triggers on every change while y stays within range.
        onScrollValueChanged = delegate (Vector2 scrollValue) {
            //距离最下端滚动条的距离小于配置的值时，派发onscrolltoend消息
            if (scrollValue.y <= scrollToEndValue)
            {
                AccessEvent(e =>
                {
                    e.onScrollToEnd.Trigger(this, scrollValue.y);
                });
            }
        };
        scrollRect.onValueChanged.AddListener(onScrollValueChanged);
    }

    private void OnDisable()
    {
        //切换到其他活动面板时，把礼包列表数据清空
        if (viewData.IsNotNull() && !viewData.Disposed)
            DoClearGift().RunAsJob();

        //滚动列表重置滚动位置到最上层
        giftList.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
    }

    IEnumerator<Yieldable> DoClearGift()
    {
        yield return viewData.GiftList.RefreshDataListAsync<Gift>(new List<Gift>());
    }
}
