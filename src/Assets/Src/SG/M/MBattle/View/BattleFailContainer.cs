/*
 * Binds the battle-fail panel to a BattleResultViewData: the four loss and dispatch texts and the
 * award container's visibility follow the view data, and the award scroll list builds one item per
 * award, filled by UpdateAward. When the view data's ShowTween signal fires, every award item is
 * hidden and scaled to 2, then a job reveals them one after another.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using FF.Event;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MBattle.View;
using FF.Worker;
using DG.Tweening;

class BattleFailContainer : MonoBehaviour
{
    public Text atkDispatchNumDesc;
    public Text defDispatchNumDesc;
    public Text atkLossText;
    public Text defLossText;
    public GameObject awardContainer;
    public ScrollViewPanel awardListPanel;

    public void BindData(BattleResultViewData vd)
    {
        atkDispatchNumDesc.BindText(vd.AtkDispatchNumDesc);
        defDispatchNumDesc.BindText(vd.DefDispatchNumDesc);
        atkLossText.BindText(vd.AtkLossNumberPercent);
        defLossText.BindText(vd.DefLossNumberPercent);
        awardContainer.BindActive(vd.ShowAward);

        awardListPanel.BindData<AwardGridViewData>(
                vd.AwardList.DataList, UpdateAward);

        vd.ShowTween.OnTrigger.AddHandler(
            (source, starNum) =>
            {
                // The int from the signal is not used; resetting every item here lets a later
                // trigger replay the reveal from the start.
                awardListPanel.ItemList.Stream()
                    .ForEach(i =>
                    {
                        i.SetActive(false);
                        i.GetRectTrans().localScale = new Vector3(2, 2, 2);
                    });
                ShowTween().RunAsJob();
            }
        );
    }

    void UpdateAward(GameObject obj, AwardGridViewData vd)
    {
        obj.GetComponent<AwardGrid>().BindData(vd);
    }

    IEnumerator<Yieldable> ShowTween()
    {
        foreach (var item in awardListPanel.ItemList)
        {
            item.SetActive(true);
            // Waiting on each 0.15 second scale-down to 1 makes items appear in list order, one at
            // a time.
            yield return item.GetRectTrans().DOScale(1, 0.15f).Wait();
        }
    }
}
