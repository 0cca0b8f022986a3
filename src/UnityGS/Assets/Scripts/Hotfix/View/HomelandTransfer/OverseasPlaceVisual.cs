/*
 * Base for one place cell: starts transparent, takes its size and position from a Rect, binds data
 * to a child event catcher and going flag, and fades in, optionally with a colour pulse.
 */
using UnityEngine;
using DG.Tweening;
using System;
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.View;
abstract class PlaceVisual : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup canvasGroup;
    [SerializeField]
    private GameObject goingFlag;
    [SerializeField]
    private Image img;
    [SerializeField]
    private Color endColor;
    public abstract PlaceType PlaceType { get; }
    /// <summary>
    /// Hidden until Show fades it in; Hide resets the alpha for reuse.
    /// </summary>
    void Awake()
    {
        if (canvasGroup)
        {
            canvasGroup.alpha = 0f;
        }
    }
    public virtual void BindData(PlaceViewData vd)
    {
        var catcher = this.GetComponentInChildren<Assets.Src.SG.System.Visual.UIEventCatcher>();
        if (catcher.IsNotNull())
        {
            catcher.Data = vd;
        }
        if (goingFlag.IsNotNull())
        {
            goingFlag.BindActive(vd.Going);
        }
    }
    public void SetRect(Rect rect)
    {
        RectTransform rctTran = gameObject.GetRectTrans();
        rctTran.sizeDelta = new Vector2(rect.width, rect.height);
        // The rect's centre becomes the anchored position, and its width and height become the
        // size.
        rctTran.anchoredPosition = rect.center;
    }
    public PlaceVisual Clone(GameObject container)
    {
        var go = gameObject.Clone().AddTo(container);
        // Looks up the component by this instance's runtime type, so the concrete subclass is
        // returned.
        return (PlaceVisual)go.GetComponent(GetType());
    }
    public void Show(bool showFoucsEff = false, Action<bool> callback = null)
    {
        if (canvasGroup)
        {
            // Focus path: fade in over 0.4 s, tint to endColor with two 0.4 s loops, then back to
            // white; only here is the callback run, with true.
            if (img.IsNotNull() && showFoucsEff)
            {
                canvasGroup.DOFade(1f, 0.4f).Wait().And(
                    img.DOColor(endColor, 0.4f).SetEase(Ease.Linear).SetLoops(2).OnComplete(() =>
                    {//drop the foucs effect
                        img.DOColor(Color.white, 0.4f).SetEase(Ease.Linear).OnComplete(() =>
                        {
                            if (callback != null)
                            {
                                callback(true);
                            }
                        });
                    }).Wait()
                );
            }
            else
            {
                canvasGroup.DOFade(1f, 0.4f);
            }
        }
    }
    public void Hide()
    {
        if (canvasGroup)
        {
            canvasGroup.alpha = 0;
        }
    }
}
