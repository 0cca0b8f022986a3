/*
 * Shows a reward pop-up. It binds the award grid, texts and confirm button to view data, and when
 * the view data's tween event fires it runs a job that moves the grid from a per-index start point
 * to endPosition and then scales it up. ShowFinish is cleared for the animation and set again
 * afterwards, which hides and then reveals the gain text and confirm button bound to it.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MTreasure.View;
using DG.Tweening;
using FF.Worker;
using UnityEngine;
using UnityEngine.UI;

internal class ShowAwardPanel : MonoBehaviour
{
    [SerializeField] private AwardGrid award;

    [SerializeField] private Button confirmBtn;

    [SerializeField] private Text confirmBtnText;

    [SerializeField] private Text gainText;
    [SerializeField] private List<Vector2> positionList;
    [SerializeField] private Vector2 endPosition;
    [SerializeField] private float moveTime = 0.3f;
    [SerializeField] private float scaleTime = 0.2f;

    public void BindData(ShowAwardViewData vd)
    {
        // The caption, gain text and confirm button may be absent from the prefab, so each is
        // checked with IsNotNull before use.
        if (confirmBtnText.IsNotNull())
        {
            confirmBtnText.text = CommonExtensions.GetLan("COMMON_CONFIRM_BTN_TEXT");
        }

        gameObject.BindActive(vd.Show);
        award.BindData(vd.Award);
        if (gainText.IsNotNull())
        {
            gainText.BindText(vd.GainAwardText);
            gainText.BindActive(vd.ShowFinish);
        }

        if (confirmBtn.IsNotNull())
        {
            confirmBtn.BindActive(vd.ShowFinish);
        }

        vd.ShowAwardTween.OnTrigger.AddHandler((source, index) =>
            {
                DoShowAward(vd).RunAsJob();
            },
            0,
            false);
    }

    private IEnumerator<Yieldable> DoShowAward(ShowAwardViewData vd)
    {
        vd.ShowFinish.Value = false;
        var sequence = DOTween.Sequence();
        sequence.SetEase(Ease.Linear);
        {
            var rectTrans = gameObject.GetRectTrans();
            // The start point is positionList[Index] measured from the panel's top-left corner.
            // For a 400x300 panel and entry (50, -20), the grid starts at local (-150, 130). Index
            // must fall within positionList.
            award.transform.localPosition =
                new Vector2(positionList[(int) vd.Index].x - rectTrans.rect.width / 2,
                    positionList[(int) vd.Index].y + rectTrans.rect.height / 2);
            award.transform.localScale = new Vector2(0.8f, 0.8f);
            sequence.Append(award.transform.DOLocalMove(endPosition, moveTime));
            sequence.Append(award.transform.DOScale(1f, scaleTime));
            // Waits until the appended move and then scale steps have both finished.
            yield return sequence.Wait();
        }

        // Skips the update if the view data was disposed while the tween ran.
        if (!vd.Disposed)
        {
            vd.ShowFinish.Value = true;
        }
    }
}
