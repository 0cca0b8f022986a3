/*
 * Fills the replay result view from a BattleResultViewData. The attacker and defender win images
 * are driven by the same IsAtkWin flag, one through BindActive and one through BindUnActive. The
 * two side descriptions come from the view data. The button captions are localized text looked up
 * by key on every bind.
 */
using UnityEngine;
using UnityEngine.UI;
using FF;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MBattle.View;

internal class BattleReplayResultPanel : MonoBehaviour
{
    [SerializeField]
    private Text attackerDesc;
    [SerializeField]
    private Text defenderDesc;
    [SerializeField]
    private Image attackerWin;
    [SerializeField]
    private Image defenderWin;
    [SerializeField]
    private Text replayBtnText;
    [SerializeField]
    private Text closeBtnText;

    /// <summary>
    /// The button labels are reassigned on each call, so a later language change shows up the next
    /// time data is bound.
    /// </summary>
    public void BindData(BattleResultViewData vd)
    {
        this.attackerWin.BindActive(vd.IsAtkWin);
        this.defenderWin.BindUnActive(vd.IsAtkWin);
        this.attackerDesc.BindText(vd.ReplayAttackerDesc);
        this.defenderDesc.BindText(vd.ReplayDefenderDesc);
        this.replayBtnText.text = CommonExtensions.GetLan("COMMON_REPLAY_BTN_TEXT");
        this.closeBtnText.text = CommonExtensions.GetLan("COMMON_QUIT_BTN_TEXT");
    }
}
