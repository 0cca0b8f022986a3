/*
 * Binds one production task row (icon, name, waiting text and progress bar) and hands the task
 * data to both button catchers.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

class ProducerTaskItem : MonoBehaviour
{
    public ItemGrid iconItemGrid;
    public Icon icon;
    public Text nameText;
    public Text waitingDescText;
    public Text freeText;
    public ProgressBarPanel pBarPanel;
    public UIEventCatcher cancelCatcher;
    public UIEventCatcher speedUpCatcher;

    public void BindData(ProducerTaskViewData vd) {
        // The icon grid and the plain icon are each optional; only those present on the prefab get
        // bound.
        if (iconItemGrid.IsNotNull()) {
            iconItemGrid.BindData(vd.IconViewData);
        }
        if (icon.IsNotNull()) {
            icon.BindName(vd.IconName);
        }
        nameText.BindText(vd.Name);
        waitingDescText.BindText(vd.WaitingDesc);
        pBarPanel.BindData(vd.ProBarViewData);
        
        // Speed-up is clickable only while the task is in production.
        speedUpCatcher.gameObject.GetComponent<Button>().BindInteractable(vd.InProduction);
        // Both catchers carry the task data so their handlers know which row was used.
        cancelCatcher.Data = speedUpCatcher.Data = vd;
    }
}
