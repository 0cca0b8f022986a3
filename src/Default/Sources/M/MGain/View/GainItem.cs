/*
 * Binds one gain row: the icon, the description, and a cooldown bar shown only while Used is true.
 * The row data is stored on the use button's catcher so the click handler can read it.
 */
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

class GainItem : MonoBehaviour { 
    public ItemGrid icon;
    public Text descText;
    public ProgressBarPanel cdBar;
    public UIEventCatcher useBtnCatcher;

    public void BindData(Assets.Src.SG.M.MGain.View.GainItemViewData data) {
        icon.BindData(data.Icon);
        descText.BindText(data.Desc);
        cdBar.BindData(data.CDBar);

        cdBar.gameObject.BindActive(data.Used);
        useBtnCatcher.Data = data;
    }
}
