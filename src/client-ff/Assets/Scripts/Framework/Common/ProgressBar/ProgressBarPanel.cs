/*
 * Shows a ProgressBarViewData on a slider and text. With UseAnime on, each new value is queued and
 * Update plays the queued values one tween at a time; otherwise the slider jumps. OnDestroy
 * removes the bindings and drops pending values.
 */
using Assets.Src.SG.M.MCommon.ProgressBar;
using DG.Tweening;
using FF.Event.Observable;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 进度条脚本
/// </summary>
class ProgressBarPanel : MonoBehaviour
{
    public Slider slider;

    public Text desc;

    private bool mPlayingAnime = false;

    private DataBindingExtensions.Unbinder mUnbinder;

    private Queue<float> mAnimeQueue = new Queue<float>();

    public void BindData(ProgressBarViewData vd)
    {
        mUnbinder += desc.BindText(vd.Desc);

        // The current value is set directly, without animation.
        slider.value = vd.SliderValue;

        mUnbinder += this.Bind(vd.SliderValue, (v) =>
        {
            if (vd.UseAnime)
            {
                mAnimeQueue.Enqueue(v);
            }
            else
            {
                slider.value = v;
            }
        });
    }

    private void Update()
    {
        // mPlayingAnime blocks a new tween until DoAnime finishes the current one.
        if (!mPlayingAnime && mAnimeQueue.Count > 0)
        {
            mPlayingAnime = true;
            float toValue = mAnimeQueue.Dequeue();
            DoAnime(toValue).RunAsJob();
        }
    }

    private IEnumerator<Yieldable> DoAnime(float toValue)
    {
        // A full bar restarts from empty, so going from 1 to 0.4 animates 0 to 0.4 instead of
        // shrinking.
        if (slider.value == 1)
        {
            slider.value = 0;
        }
        yield return slider.DOValue(toValue, 0.3f).SetEase(Ease.InQuart).Wait();
        mPlayingAnime = false;
    }

    public void OnDestroy() {
        if (mUnbinder.IsNotNull())
        {
            mUnbinder();
            mUnbinder = null;
        }
        mAnimeQueue.Clear();
    }
}
