/*
 * Shows one quality row of a box by binding its icon item grid and its name text.
 */
using Assets.Src.SG.M.MDrawEquip.View;
using UnityEngine;
using UnityEngine.UI;

class DrawEquipQualityPanel : MonoBehaviour
{
    [SerializeField]
    private ItemGrid icon;

    [SerializeField]
    private Text nameText;

    public void BindData(DrawEquipQualityViewData vd)
    {
        icon.BindData(vd.Icon);
        nameText.BindText(vd.Name);
    }


}
