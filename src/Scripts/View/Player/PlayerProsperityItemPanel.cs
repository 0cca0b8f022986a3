/*
 * Shows one prosperity entry. The whole PlayerProsperityViewData goes to the icon grid, and its
 * name-and-level, soldier count and current value strings go to three Text fields through
 * BindText.
 */
using Assets.Src.SG.M.MPlayer.View.Prosperity;
using UnityEngine;
using UnityEngine.UI;
using DicExt = Assets.Src.SG.M.MPlayer.View.Prosperity.PlayerProsperityViewData;

internal class PlayerProsperityItemPanel : MonoBehaviour
{
    [SerializeField] private ItemGrid icon;
    public Text nameAndLevel;
    public Text soilderNum;
    public Text currValue;

    public void BindData(PlayerProsperityViewData vd)
    { 
        icon.BindData(vd);
        nameAndLevel.BindText(vd.NameAndLevel);
        soilderNum.BindText(vd.SoilderNumStr);
        currValue.BindText(vd.CurrValueStr);
    }
}
