/*
 * Binds one tech row. The icon, name, unlock text and experience bar follow the view data, and the
 * add button's catcher receives the view data so that LegionTechView's click handler can read the
 * tech's item ID.
 */
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

internal class LegionTechItem : MonoBehaviour
{
    public ItemGrid icon;
    public Text nameText;
    public Text unlockText;
    public ProgressBarPanel expBar;
    public UIEventCatcher addBtnCatcher;

    public void BindData(Assets.Src.SG.M.MLegionTech.View.LegionTechItemViewData viewData)
    {
        this.icon.BindData(viewData.Icon);
        this.nameText.BindText(viewData.Name);
        this.unlockText.BindText(viewData.Unlock);
        this.expBar.BindData(viewData.ExpBar);
        // The same ShowUnlock flag drives both lines, through BindUnActive and then BindActive, so
        // the unlock text and the experience bar are never shown together.
        this.unlockText.gameObject.BindUnActive(viewData.ShowUnlock);
        this.expBar.gameObject.BindActive(viewData.ShowUnlock);
        this.addBtnCatcher.Data = viewData;
    }
}
