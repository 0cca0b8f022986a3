/*
 * Binds one building row: icon, name, cooldown text and bar, and three button catchers. NotBuild
 * and Builded decide which controls show. Every catcher, including the one on the row itself, is
 * tagged with the building's ItemID as Data.
 */
using Assets.Src.SG.M.MPlayer.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

internal class PlayerBuildingItem : MonoBehaviour
{
    public Icon icon;
    public Text nameText;
    public Text cdText;
    public Text cdInfoText;
    public ProgressBarPanel cdBar;
    public UIEventCatcher upgradeBtnCatcher;
    public UIEventCatcher infoBtnCatcher;
    public UIEventCatcher cdBtnCatcher;

    public void BindData(PlayerBuildingItemViewData data)
    {
        icon.BindName(data.IconName, false);
        DataBindingExtensions.BindText(nameText, data.Name);
        DataBindingExtensions.BindText(cdText, data.CD);
        cdBar.BindData(data.CDBar);
        // The upgrade button, the info button and the cooldown text follow NotBuild. The
        // clear-cooldown button and the cooldown bar follow Builded.
        DataBindingExtensions.BindActive(upgradeBtnCatcher.gameObject, data.NotBuild);
        DataBindingExtensions.BindActive(infoBtnCatcher.gameObject, data.NotBuild);
        DataBindingExtensions.BindActive(cdBtnCatcher.gameObject, data.Builded);
        DataBindingExtensions.BindActive(cdBar.gameObject, data.Builded);
        DataBindingExtensions.BindActive(cdText.gameObject, data.NotBuild);
        // The row's own catcher and the info button share the ElementName "Building". The upgrade
        // and cooldown buttons keep whatever ElementName they already have.
        var eventCatcher = GetComponent<UIEventCatcher>();
        eventCatcher.ElementName = "Building";
        eventCatcher.Data = data.ItemID;
        upgradeBtnCatcher.Data = data.ItemID;
        infoBtnCatcher.Data = data.ItemID;
        infoBtnCatcher.ElementName = "Building";
        cdBtnCatcher.Data = data.ItemID;
        cdInfoText.text = CommonExtensions.GetLan("VIP_CLEAR_CD_FREE");
        DataBindingExtensions.BindActive(cdInfoText.gameObject, data.ShowFreeCD);
    }
}
