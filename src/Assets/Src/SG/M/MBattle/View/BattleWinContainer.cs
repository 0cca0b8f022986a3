/*
 * Shows the victory details: dispatch counts, loss percentages, an award grid and a star
 * animation. BindData writes the texts and fills the award list through UpdateAward. It then hooks
 * the view data's ShowTween signal. When that signal fires with a star count, every star is hidden
 * and enlarged. The ShowTween coroutine then reveals the stars one by one as a job.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FF.Worker;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MBattle.View;
using Assets.Src.SG.System;

internal class BattleWinContainer : MonoBehaviour
{
    public List<GameObject> starList;
    public Text atkDispatchNumDesc;
    public Text defDispatchNumDesc;
    public Text atkLossText;
    public Text defLossText;
    public ScrollViewPanel awardListPanel;

    public void BindData(BattleResultViewData vd)
    {
        this.atkDispatchNumDesc.BindText(vd.AtkDispatchNumDesc);
        this.defDispatchNumDesc.BindText(vd.DefDispatchNumDesc);
        this.atkLossText.BindText(vd.AtkLossNumberPercent);
        this.defLossText.BindText(vd.DefLossNumberPercent);
        // UpdateAward is called for each award cell with its GameObject and data item.
        this.awardListPanel.BindData<AwardGridViewData>(vd.AwardList.DataList, new System.Action<GameObject, AwardGridViewData>(this.UpdateAward));
        // The animation does not start here. It starts only when ShowTween.OnTrigger fires, and
        // the fired int is the number of stars to reveal.
        vd.ShowTween.OnTrigger.AddHandler(delegate(ObsSignal<int> source, int starNum)
        {
            // Each star is reset to hidden at scale 2, so the later DOScale to Vector3.one plays
            // as a shrink-in from double size.
            this.starList.Stream<GameObject>().ForEach(delegate(GameObject i)
            {
                i.SetActive(false);
                i.GetRectTrans().localScale = new Vector3(2f, 2f, 2f);
            });
            this.ShowTween(starNum).RunAsJob();
        }, 0, false);
    }

    private void UpdateAward(GameObject obj, AwardGridViewData vd)
    {
        obj.GetComponent<AwardGrid>().BindData(vd);
    }

    /// <summary>
    /// Reveals stars in order with a delay before each one. The delay is 0.4 s before the first
    /// star and 0.2 s before the others. For starNum 3, the stars appear at roughly 0.4, 0.6 and
    /// 0.8 s. Each star scales from 2 to 1 over 0.2 s and plays the star sound.
    /// </summary>
    private IEnumerator<Yieldable> ShowTween(int starNum)
    {
        for (int i = 0; i < starNum; i++)
        {
            if (i == 0)
            {
                yield return Jobs.WaitSecond(0.4f, true);
            }
            else
            {
                yield return Jobs.WaitSecond(0.2f, true);
            }
            GameObject star = this.starList[i];
            // A null entry in starList ends the sequence, so stars after it are never shown.
            if (star == null)
            {
                yield break;
            }
            star.SetActive(true);
            star.GetRectTrans().DOScale(Vector3.one, 0.2f);
            AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_STAR_220);
        }
        yield return null;
    }
}
