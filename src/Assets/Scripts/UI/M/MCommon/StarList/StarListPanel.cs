/*
 * Shows a star rating by binding each StarViewData in StarList to a cloned star. The star object
 * is active while it is lit or grey, the Light child follows ShowLightStar and takes its sprite
 * from IconName, and the Grey child follows ShowGreyStar. All per-star bindings and the tween
 * handler are gathered in mStarUnbinder, which is released before each rebind and on destroy.
 */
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

    public void BindData(StarListViewData vd)
    {
        UnbindStars();
        BindData(vd.StarList, UpdateStar);
    }

    private void UpdateStar(GameObject item, StarViewData star)
    {
        var lightStar = item.transform.Find("Light");
        var greyStar = item.transform.Find("Grey");

        // Both values are bound to the same check, so a change to either one recomputes whether
        // the star shows at all.
        mStarUnbinder += item.Bind(star.ShowLightStar, v => item.SetActive(star.ShowLightStar.Value || star.ShowGreyStar.Value));
        mStarUnbinder += item.Bind(star.ShowGreyStar, v => item.SetActive(star.ShowLightStar.Value || star.ShowGreyStar.Value));
        if (lightStar.IsNotNull())
        {
            mStarUnbinder += lightStar.BindActive(star.ShowLightStar);
            var img = lightStar.GetComponent<Image>();
            if (img.IsNotNull())
            {
                mStarUnbinder += img.Bind(star.IconName, v =>
                {
                    // A blank icon name leaves the current sprite in place.
                    if (v.Value.IsNotBlank())
                    {
                        img.sprite = SpriteService.Ins.GetIcon(v);
                    }
                });
            }
        }
        if (greyStar.IsNotNull())
        {
            mStarUnbinder += greyStar.BindActive(star.ShowGreyStar);
        }

        var tweenTarget = lightStar.IsNotNull() ? lightStar : item.transform;
        Handler<ObsSignal<ObsVal<bool>>, ObsVal<bool>> onTween = (source, show) =>
        {
            show.Value = true;
            // The star starts at double size and shrinks to normal over 0.2 seconds. The Light
            // child is animated when it exists, otherwise the whole star.
            tweenTarget.localScale = new Vector3(2, 2, 2);
            tweenTarget.DOScale(1, 0.2f);
        };
        star.ShowTween.OnTrigger.AddHandler(onTween);
        mStarUnbinder += () => star.ShowTween.OnTrigger.RemoveHandler(onTween);
    }

    private void UnbindStars()
    {
        if (mStarUnbinder.IsNotNull())
        {
            mStarUnbinder();
            mStarUnbinder = null;
        }
    }

    protected override void OnDestroy()
    {
        UnbindStars();
        base.OnDestroy();
    }
}
