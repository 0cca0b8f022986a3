/*
 * Maps battler IDs to the BattlerPoint slots placed in the editor. It then attaches battler
 * visuals and their health bars to the matching slot. Lookups by camp and formation index are
 * turned into IDs through BattleUtils.ToBattlerID.
 */
using System.Collections.Generic;
using UnityEngine;
using FF;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MBattle;

internal class BattlerPanel : MonoBehaviour
{
    [SerializeField]
    private List<BattlerPoint> points;
    private IDictionary<int, BattlerPoint> mPointDic;
    private BattlePanel mBattlePanel;

    public void Init(BattlePanel battlePanel)
    {
        this.mBattlePanel = battlePanel;
    }

    public BattlerPoint GetPoint(int battlerID)
    {
        // The ID-to-point dictionary is built lazily on the first lookup from the serialized
        // points list. Points added to the list after that are not indexed.
        if (this.mPointDic.IsNull())
        {
            this.mPointDic = this.points.Stream<BattlerPoint>().ToDic(new System.Func<BattlerPoint, int>(i => i.BattlerID));
        }
        return this.mPointDic.Get(battlerID);
    }

    public BattlerPoint GetPoint(Camp camp, FormIndex index)
    {
        return this.GetPoint(BattleUtils.ToBattlerID(camp, index));
    }

    public void AddBattler(BattlerVisual battler)
    {
        BattlerPoint point = this.GetPoint(battler.BattlerID);
        point.AddBattler(battler);
    }

    /// <summary>
    /// The health bar is parented to the battler's point and bound to the battler's view data. Its
    /// visibility follows ViewData.IsShowBlood.
    /// </summary>
    public void AddBattlerBlood(BattlerVisual battler, BattleBood blood)
    {
        BattlerPoint point = this.GetPoint(battler.BattlerID);
        point.AddBlood(blood);
        point.Blood.BindData(battler.ViewData);
        point.Blood.gameObject.BindActive(battler.ViewData.IsShowBlood);
    }
}
