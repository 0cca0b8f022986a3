/*
 * Hooks a leadership item row to PlayerLeaderShipViewData: the icon gets the whole view data, and
 * three Text fields get name-and-level, soldier count and upgrade rate through BindText.
 */
using UnityEngine;
using UnityEngine.UI;

internal class PlayerLeaderShipItemPanel : MonoBehaviour
{
    [SerializeField]
    private ItemGrid icon;
    [SerializeField]
    private Text nameAndLevel;
    [SerializeField]
    private Text soilderNum;
    [SerializeField]
    private Text upgradeRate;

    public void BindData(Assets.Src.SG.M.MPlayer.View.LeaderShip.PlayerLeaderShipViewData vd)
    {
        icon.BindData(vd);
        nameAndLevel.BindText(vd.NameAndLevel);
        soilderNum.BindText(vd.SoilderNum);
        upgradeRate.BindText(vd.UpgradeRate);
    }
}
