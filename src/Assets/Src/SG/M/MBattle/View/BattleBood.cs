/*
 * Binds one battler's view data to its blood bar prefab: the progress bar, the count text and the
 * attack range sprite each take the matching field from BattlerViewData.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBattle;
using FF.Event;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MBattle.View;

class BattleBood : MonoBehaviour
{
    [SerializeField]
    ProgressBarPanel pBarPanel;
    [SerializeField]
    Text numText;
    [SerializeField]
    SpriteText attRangeImg;

    public void BindData(BattlerViewData vd)
    {
        pBarPanel.BindData(vd.BloodData);
        numText.BindText(vd.BattlerNumText);
        attRangeImg.BindData(vd.AttRangeIconName, true);
    }
}
