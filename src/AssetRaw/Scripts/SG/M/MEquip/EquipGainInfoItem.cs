/*
 * Binds one row of the equipment-source list: icon, name, description and a localised go-button
 * caption. The row's own view data is stored on the go button's event catcher, so a click handler
 * can tell which source was picked.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

class EquipGainInfoItem : MonoBehaviour
{
    public Image icon;
    public Text nameText;
    public Text descText;
    public Text goBtnText;
    public UIEventCatcher goBtn;

    public void BindData(EquipGainInfoItemViewData viewData)
    {
        icon.BindSpriteName(viewData.IconName);
        nameText.BindText(viewData.Name);
        descText.BindText(viewData.Desc);
        goBtnText.text = $"EQUIP_EQUIPGAININFOVIEW_GO_BTN".GetLan();
        // Storing the whole row view data on the catcher lets a click handler read it back from
        // catcher.Data.
        goBtn.Data = viewData;
    }
}
