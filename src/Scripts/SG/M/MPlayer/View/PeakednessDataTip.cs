/*
 * Binds the tip's five public Text fields (value, name, share, world and legion) to the matching
 * values of PeakednessDataTipVD through BindText.
 */
using UnityEngine;
using UnityEngine.UI;

class PeakednessDataTip : MonoBehaviour
{
    public Text valueText;
    public Text nameText;
    public Text shareText;
    public Text worldText;
    public Text legionText;

    public void BindData(Assets.Src.SG.M.MPlayer.View.PeakednessDataTipVD vd)
    {
        valueText.BindText(vd.ValueText);
        nameText.BindText(vd.NameText);
        shareText.BindText(vd.ShareText);
        worldText.BindText(vd.WorldText);
        legionText.BindText(vd.LegionText);
    }
}
