using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.StarList;
using Assets.Src.SG.M.MIcon;
using DG.Tweening;
using FF.Event;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 星级面板: 每个星位克隆一个星的模板
/// <para>模板下名为 "Light" 的子节点是点亮的星, "Grey" 的子节点是灰星; 星位既不亮也不灰时整个隐藏</para>
/// </summary>
class StarListPanel : ListPanel
{
    private DataBindingExtensions.Unbinder mStarUnbinder;

    private Dictionary<GameObject, DataBindingExtensions.Unbinder> mItemUnbinders = new Dictionary<GameObject, DataBindingExtensions.Unbinder>();

    public void BindData(StarListViewData vd)
    {
        UnbindStars();
        // 先于列表面板处理删除与替换: 放掉该位置子项上旧星的绑定
        mStarUnbinder = vd.StarList.BindList((source, index, star) => { }, (source, index, star) => UnbindItem(index), (source, index, star) => UnbindItem(index));
        BindData(vd.StarList, UpdateStar);
    }

    private void UpdateStar(GameObject item, StarViewData star)
    {
        var lightStar = item.transform.Find("Light");
        var greyStar = item.transform.Find("Grey");
        DataBindingExtensions.Unbinder unbinder = null;

        unbinder += item.Bind(star.ShowLightStar, v => item.SetActive(star.ShowLightStar.Value || star.ShowGreyStar.Value));
        unbinder += item.Bind(star.ShowGreyStar, v => item.SetActive(star.ShowLightStar.Value || star.ShowGreyStar.Value));
        if (lightStar.IsNotNull())
        {
            unbinder += lightStar.BindActive(star.ShowLightStar);
            var img = lightStar.GetComponent<Image>();
            if (img.IsNotNull())
            {
                unbinder += img.Bind(star.IconName, v =>
                {
                    if (v.Value.IsNotBlank())
                    {
                        img.sprite = SpriteService.Ins.GetIcon(v);
                    }
                });
            }
        }
        if (greyStar.IsNotNull())
        {
            unbinder += greyStar.BindActive(star.ShowGreyStar);
        }

        var tweenTarget = lightStar.IsNotNull() ? lightStar : item.transform;
        Handler<ObsSignal<ObsVal<bool>>, ObsVal<bool>> onTween = (source, show) =>
        {
            show.Value = true;
            tweenTarget.localScale = new Vector3(2, 2, 2);
            tweenTarget.DOScale(1, 0.2f);
        };
        star.ShowTween.OnTrigger.AddHandler(onTween);
        unbinder += () => star.ShowTween.OnTrigger.RemoveHandler(onTween);
        mItemUnbinders[item] = unbinder;
    }

    private void UnbindItem(int index)
    {
        DataBindingExtensions.Unbinder unbinder;
        if (index < ItemList.Count && mItemUnbinders.TryGetValue(ItemList[index], out unbinder))
        {
            mItemUnbinders.Remove(ItemList[index]);
            unbinder();
        }
    }

    private void UnbindStars()
    {
        if (mStarUnbinder.IsNotNull())
        {
            mStarUnbinder();
            mStarUnbinder = null;
        }
        foreach (var unbinder in mItemUnbinders.Values)
        {
            unbinder();
        }
        mItemUnbinders.Clear();
    }

    protected override void OnDestroy()
    {
        UnbindStars();
        base.OnDestroy();
    }
}
