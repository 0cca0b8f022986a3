/*
 * Runs the prize wheel for an activity. BindData fills the texts and the award panel, then
 * subscribes to three triggers on the view data: one starts a spin, one completes the current spin
 * at once, and one sets the wheel's angle instantly. DoTurn builds a single linear DOTween
 * sequence and keeps it in turnSequence, so the stop trigger can complete the running spin. When
 * the sequence ends, it clears that field and shows the award, unless the view data was disposed
 * during the spin.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.SG.M.MActivity.View.Roulette;
using DG.Tweening;
using FF.Worker;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 转盘大奖活动界面
/// </summary>
internal class ActivityRoulettePanel : ActivityBasicPanel
{
    [SerializeField] private ShowAwardPanel awardPanel;

    [SerializeField] private Text detailDesc;
    [SerializeField] private Text desc;
    [SerializeField] private Text finishDesc;
    [SerializeField] private Text timeDesc;

    [SerializeField] private GameObject roulette;

    private const int ANGLE_PER_CIRCLE = 360;
    [SerializeField] private int baseAngle = 3600;
    [SerializeField] private float turnTime = 5f;
    [SerializeField] private int angleGap = 1;

    public void BindData(ActivityRouletteViewData vd)
    {
        awardPanel.BindData(vd.ShowAwardVD);
        detailDesc.BindText(vd.DetailDesc);
        desc.text = "ACTIVITY_ROULETTE_DESC".GetLan();
        finishDesc.BindText(vd.FinishStr);
        timeDesc.BindText(vd.TimeStr);

        // Each trigger starts a new DoTurn job, which replaces turnSequence with a new sequence.
        vd.ShowTurning.OnTrigger.AddHandler(() =>
        {
            DoTurn(vd).RunAsJob();
        });

        vd.StopTurning.OnTrigger.AddHandler(() =>
        {
            // Completing the sequence jumps the wheel to its final angle, so DoTurn still goes on
            // to show the award.
            if (turnSequence.IsNotNull())
            {
                turnSequence.Complete();
            }
        });

        vd.ResetRotate.OnTrigger.AddHandler((source, rotate) =>
        {
            // A duration of 0 sets the angle at once, with no visible tween.
            roulette.GetRectTrans().DORotate(new Vector3(0, 0, rotate), 0);
        });
    }

    private Sequence turnSequence;

    /// <summary>
    /// The target angle is baseAngle full turns, plus the offset that brings slot Index under the
    /// pointer, plus a random jitter that keeps angleGap degrees away from either slot edge.
    /// Example with 8 awards and Index 3: anglePerIndex = 45, the offset is (8 - 3) * 45 = 225, and
    /// the jitter is Random.Range(-21, 21), so the result is 3825 plus or minus about 21 degrees.
    /// The rotation is applied as -angle.
    /// </summary>
    private IEnumerator<Yieldable> DoTurn(ActivityRouletteViewData vd)
    {
        if (roulette.IsNotNull() && !vd.Disposed)
        {
            turnSequence = DOTween.Sequence().SetEase(Ease.Linear);

            // Integer division, so 360 / 7 gives 51 and the slots do not add up to exactly 360
            // degrees.
            var anglePerIndex = ANGLE_PER_CIRCLE / (int)vd.ShowAwardVD.AwardNum;

            var angle = baseAngle + ((int)vd.ShowAwardVD.AwardNum - (int)vd.ShowAwardVD.Index) * anglePerIndex +
                Random.Range(-anglePerIndex / 2 + angleGap, anglePerIndex / 2 - angleGap);

            turnSequence.Append(roulette.transform.DORotate(new Vector3(0, 0, -angle), turnTime, RotateMode.FastBeyond360));
            yield return turnSequence.Wait();

            // The view data may have been disposed while the wheel was turning.
            if (!vd.Disposed)
            {
                turnSequence = null;
                vd.ShowAwardVD.ShowAward();
            }
        }
    }
}
