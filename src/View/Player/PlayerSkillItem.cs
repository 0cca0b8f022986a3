/*
 * Binds one skill row: icon, name and detail texts, and three event catchers.
 */
using Assets.Src.SG.M.MPlayer.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

internal class PlayerSkillItem : MonoBehaviour
{
    public ItemGrid icon;
    public Text nameText;
    public Text infoText;
    public UIEventCatcher infoBtnCatcher;
    public UIEventCatcher upgradeBtnCatcher;

    public void BindData(PlayerSkillItemViewData viewData)
    {
        icon.BindData(viewData.Icon);
        DataBindingExtensions.BindText(nameText, viewData.NameInfo);
        DataBindingExtensions.BindText(infoText, viewData.DetailInfo);
        // The row's own catcher is named "UpgradeSkillBtn". It, the info button and the upgrade
        // button all carry the same PlayerSkillItemViewData as Data, so each of the three refers
        // to the whole skill entry.
        var eventCatcher = GetComponent<UIEventCatcher>();
        eventCatcher.ElementName = "UpgradeSkillBtn";
        eventCatcher.Data = viewData;
        infoBtnCatcher.Data = viewData;
        upgradeBtnCatcher.Data = viewData;
    }
}
