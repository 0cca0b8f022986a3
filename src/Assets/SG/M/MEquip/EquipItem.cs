/*
 * Binds one equipment slot: its icon, lock overlay, ability text, unlock level and red-point
 * marker. It also tags the icon's UIEventCatcher with the element name "EquipItem" and this slot's
 * view data. EquipView's click filter matches that name and casts Data back to EquipItemViewData
 * to know which slot was clicked.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

class EquipItem : MonoBehaviour
{
    [SerializeField] private ItemGrid icon;
    [SerializeField] private GameObject lockPanel;
    [SerializeField] private Image lockIcon;
    [SerializeField] private Text descText;
    [SerializeField] private Text levelText;
    [SerializeField] private GameObject redPoint;

    public void BindData(EquipItemViewData viewData)
    {
        icon.BindData(viewData.Icon);
        lockPanel.BindActive(viewData.Lock);
        descText.BindText(viewData.AbilityDesc);
        levelText.BindText(viewData.UnlockLevel);
        // The catcher sits on the icon object, so only clicks on the icon carry the slot data.
        var uiEventCatcher = icon.GetComponent<UIEventCatcher>();
        // This name must match the filter string in EquipView exactly, or clicks on slots are
        // ignored.
        uiEventCatcher.ElementName = "EquipItem";
        uiEventCatcher.Data = viewData;
        redPoint.BindActive(viewData.ShowRedPoint);
    }
}
