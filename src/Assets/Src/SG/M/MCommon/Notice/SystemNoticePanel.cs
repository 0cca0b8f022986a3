/*
 * Scrolling banner for one system notice. BindData ties background visibility and text to the view
 * data, then starts a looping job. Each time ShowTween turns true, the job slides the text
 * leftwards from the background's right edge and then clears ShowTween.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Notice;
using FF.Worker;
using DG.Tweening;

class SystemNoticePanel : MonoBehaviour
{
    [SerializeField]
    private Image bg;

    [SerializeField]
    private SGText content;

    private Job tweenJob;

    public void BindData(SystemNoticeViewData vd)
    {
        bg.BindActive(vd.ShowBg);
        content.BindText(vd.Content);

        tweenJob = ShowTween(vd).RunAsJob();
    }

    private IEnumerator<Yieldable> ShowTween(SystemNoticeViewData vd)
    {
        while (true) {
            // The loop ends for good once the data is gone or disposed, or the panel's object is
            // gone.
            if (vd.IsNull() || vd.Disposed || this.gameObject.IsNull()) {
                yield break;
            }
            yield return Jobs.Wait(() => this.gameObject.activeInHierarchy);
            yield return Jobs.Wait(() => vd.ShowTween.Value);

            content.GetRectTrans().anchoredPosition = new Vector2(bg.GetRectTrans().rect.width, 0);
            var moveWidth = content.GetRectTrans().rect.width;

            // Duration is the text width divided by a configured speed; a 600-wide text at 300 per
            // second takes 2 seconds.
            yield return content.GetRectTrans().DOAnchorPosX(-moveWidth, moveWidth / Local.Ins["CHAT_VIEW_NOTICE_CHAT_TWEEN_WIDTH_PER_SECOND"], false)
                .SetEase(Ease.Linear).Wait();
            if (vd.IsNull() || vd.Disposed) yield break;
            vd.ShowTween.Value = false;
        }
    }

    /// <summary>
    /// Cancelling here stops the job from touching the RectTransforms after the object is
    /// destroyed.
    /// </summary>
    private void OnDestroy() {
        if (tweenJob.IsNotNull()) {
            tweenJob.Cancel();
            tweenJob = null;
        }
    }
}
