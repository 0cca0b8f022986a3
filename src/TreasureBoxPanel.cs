/*
 * Binds one treasure box's view data to its UI: alpha, which background variant is active, the
 * award grid and its visibility. It also scales the award grid up when the view data's show-award
 * tween event fires.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MTreasure.View;
using DG.Tweening;
using FF.Event;
using UnityEngine;
using UnityEngine.UI;
using Common = Assets.Src.Core.Common.Local;

internal class TreasureBoxPanel : MonoBehaviour
{
    [SerializeField] private Image boxBg;
    [SerializeField] private Image highBoxBg;
    [SerializeField] private AwardGrid award;
    [SerializeField] private float endScale = 1.2f;

    public void BindData(TreasureBoxViewData vd)
    {
        gameObject.GetVisualElement().Data = vd;
        gameObject.GetComponent<CanvasGroup>().BindAlpha(vd.Alpha);
        boxBg.gameObject.BindActive(vd.ShowCommonBg);
        highBoxBg.gameObject.BindActive(vd.ShowHighBg);
        award.BindData(vd.AwardGrid);
        award.gameObject.BindActive(vd.ShowAward);
        vd.ShowAwardTween.OnTrigger.AddHandler(() =>
        {
            // Scales the grid to endScale over a duration read from Common.Ins under
            // TREASURE_VIEW_SHOW_NINE_AWARD_GAP. OnDisable puts the scale back to 1, so a reused
            // panel starts unscaled.
            award.transform.DOScale(new Vector3(endScale, endScale),
                (float) Common.Ins["TREASURE_VIEW_SHOW_NINE_AWARD_GAP"]);
        }, 0, false);
    }

    private void OnDisable()
    {
        // Undoes the tween's scale-up so the next BindData starts from normal size.
        award.transform.localScale = new Vector3(1f, 1f);
    }
}
