/*
 * Shows the rounds of the current war and plays their animation. BindData creates one
 * GroupWarRoundItem per round entry, and each ShowAnime trigger runs DoAnime as a job. DoAnime
 * refreshes the items, optionally flashes the start effect, starts each round's battle and finally
 * raises onGroupWarAnimeEnd. GroupWarView turns that event into the presenter's NextRound call.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Src.SG.M.MGroupWar.View;
using Assets.Src.SG.System.Visual;
using FF.Worker;

class GroupWarBattlePanel : UIVisualElement
{
    public ListPanel roundsPanel;
    public GameObject startEffect;

    GroupWarBattleViewData mViewData;
    Job job;

    /// <summary>
    /// Cancels a running animation when the panel is disabled, so the end event is not raised for a
    /// hidden panel.
    /// </summary>
    void OnDisable()
    {
        if (job.IsNotNull())
        {
            job.Cancel();
            job = null;
        }
    }

    public void BindData(GroupWarBattleViewData viewData)
    {
        mViewData = viewData;
        roundsPanel.BindData(mViewData.Rounds.DataList, (item, data) =>
        {
            GroupWarRoundItem gwrb = item.GetComponent<GroupWarRoundItem>();
            gwrb.BindData(data);
        });

        viewData.ShowAnime.OnTrigger.AddHandler(() =>
        {
            job = DoAnime().RunAsJob();
        });
    }

    IEnumerator<Yieldable> DoAnime()
    {
        yield return Jobs.WaitSecond(0.3f);

        roundsPanel.ItemList.ForEach(item =>
        {
            GroupWarRoundItem gwrb = item.GetComponent<GroupWarRoundItem>();
            gwrb.UpdateData();
        });

        // Only the first round after entry or playback shows the start effect, because NextRound
        // clears the flag.
        if (mViewData.ShowStartAnime)
        {
            startEffect.SetActive(true);
        }

        yield return Jobs.WaitSecond(1);

        startEffect.SetActive(false);

        yield return Jobs.WaitSecond(0.5f);

        startEffect.SetActive(false);

        roundsPanel.ItemList.ForEach(item =>
        {
            GroupWarRoundItem gwrb = item.GetComponent<GroupWarRoundItem>();
            gwrb.StartBattle();
        });

        // Leaves two seconds for the round battles before the end event advances the war.
        yield return Jobs.WaitSecond(2);

        AccessEvent(e =>
        {
            e.onGroupWarAnimeEnd.Trigger(this);
        });
    }
}
