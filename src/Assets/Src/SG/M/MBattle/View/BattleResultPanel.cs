/*
 * Routes one BattleResultViewData to the win or fail container and to either the common result or
 * the replay result section. Every child panel receives the data on each bind, whichever one the
 * flags leave visible.
 */
using UnityEngine;
using UnityEngine.UI;
using FF;
using Assets.Src.SG.M.MBattle.View;

internal class BattleResultPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject commonResult;
    [SerializeField]
    private BattleReplayResultPanel replayResult;
    [SerializeField]
    private BattleWinContainer battleWin;
    [SerializeField]
    private BattleFailContainer battleFail;
    [SerializeField]
    private Text awardDesc;

    /// <summary>
    /// Both containers bind even when only one is shown. BattleWinContainer.BindData also registers
    /// a star-animation handler each time it runs.
    /// </summary>
    public void BindData(BattleResultViewData vd)
    {
        this.battleWin.gameObject.BindActive(vd.IsAtkWin);
        this.battleFail.gameObject.BindUnActive(vd.IsAtkWin);
        this.battleWin.BindData(vd);
        this.battleFail.BindData(vd);
        // The replay flag toggles commonResult and replayResult with opposite bindings.
        this.commonResult.BindUnActive(vd.IsReplay);
        this.replayResult.BindActive(vd.IsReplay);
        this.replayResult.BindData(vd);
        this.awardDesc.BindText(vd.AwardDesc);
    }
}
